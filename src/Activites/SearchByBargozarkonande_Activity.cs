/*
 * Lets the user pick a company from auto-complete suggestions and then lists, page by page, that
 * company's results for the current MType. Picking a suggestion resets the paging state, creates
 * fresh adapters and requests page 1; scrolling near the end requests the next page. GetData runs
 * the matching Get...Data method on a worker thread, where the controller's Search is called with
 * only the page, company id and token set. The results are appended on the UI thread, and
 * Searching is set once they are real rows, which gates the item click. All paging fields are
 * touched from UI-thread code only, including the RunOnUiThread callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Melralor.ir.Controller;
using Melralor.ir.Adapters;
using Melralor.ir.Model;

namespace Melralor.ir.Activites
{
    [Activity(Label = "SearchByBargozarkonande_Activity", Theme = "@style/CustomActionBarTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchByBargozarkonande_Activity : Activity
    {

        /// <summary>
        /// Holds only the newest dialog; a worker callback dismisses whichever dialog the field
        /// holds when it runs.
        /// </summary>
        ProgressDialog progressDialog;
        /// <summary>
        /// Becomes true once a load yields rows whose first title is not empty; while false,
        /// Monlist_ItemClick does nothing, which also covers the placeholder message row.
        /// </summary>
        bool Searching;

        ListView List;
        AutoCompleteTextView Search;

        /// <summary>
        /// Page of the latest request; the scroll handler pre-increments it and a failed fetch sets
        /// it back to the page before.
        /// </summary>
        private int Currentpage = 1;
        public MType Type { get; set; }
        const string __Type = "Type";

        /// <summary>
        /// Stays 0 until a suggestion is picked, and the scroll handler requests no page while it
        /// is 0.
        /// </summary>
        int CurrentCompanyId;

        public EClass.MonaghesatAdapter MonaghesatAdapter { get; set; }
        public EClass.MozayedeAdapter MozayedeAdapter { get; set; }
        public AutoCompleteAdapter AutoCompleteAdapter { get; set; }

        public SeenModel SeenModel { get; set; }
        public SearchByBargozarkonande_Activity()
        {

            SeenModel = new SeenModel();
        }
        public static Intent CreateIntent(Context c, MType Type)
        {
            Intent intent = new Intent(c, typeof(SearchByBargozarkonande_Activity));

            intent.PutExtra(__Type, Box.Save(Type));

            return intent;
        }


        /// <summary>
        /// Pages already requested for the current company; Search_ItemClick clears it so page 1
        /// can be fetched again for a new company.
        /// </summary>
        List<int> AddedPage = new List<int>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var typeFace = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SearchByBargozarkonande);




            // A missing extra gives 0, which is what Box.Load receives.
            Type = Box.Load<MType>(Intent.GetIntExtra(SearchByBargozarkonande_Activity.__Type, 0));


            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.ActionBar);

            var RegisterlogoButton = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imgbtnLogo);
            var txtReg = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.imgbtnReg);
            var txtactivating_edit = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.txtactivating);


            RegisterlogoButton.Click += RegisterActivity_Click;
            txtReg.Click += RegisterActivity_Click;


       
            txtactivating_edit.Text = "جستجو بر اساس برگزارکننده";

            txtactivating_edit.SetTypeface(typeFace, TypefaceStyle.Normal);



            List = FindViewById<ListView>(Resource.Id.companylist);
            Search = FindViewById<AutoCompleteTextView>(Resource.Id.autoComplete);


            Search.SetTypeface(typeFace, TypefaceStyle.Normal);




            List.ItemClick += Monlist_ItemClick;

            List.Scroll += Monlist_Scroll;



            // Without a token the method returns before AutoCompleteAdapter is created or
            // Search_ItemClick is attached, so no company can be picked; the list handlers are
            // already wired.
            if(string.IsNullOrEmpty(ShareController.Token)){
          
                Search.Hint = "فقط برای مشترکین فعال می باشد";

                return;
            }

            AutoCompleteAdapter = new AutoCompleteAdapter(this);

            Search.Adapter = AutoCompleteAdapter;

            Search.ItemClick += Search_ItemClick;

            // Suggestions start after the first typed character.
            Search.Threshold = 1;
        }

        private void Search_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position indexes AutoCompleteAdapter.resultList, the list the suggestions were
            // drawn from.
            var company = AutoCompleteAdapter.resultList[e.Position];
                                

            CurrentCompanyId = company.id;

            Currentpage = 1;
            PreviousTotalItemCount = 0;
            FirstLoad = true;

            // New adapter instances are created on each pick; a fetch still running for the
            // previous company compares against these and its rows are dropped.
            MonaghesatAdapter = new EClass.MonaghesatAdapter(this, Type);
            MozayedeAdapter = new EClass.MozayedeAdapter(this);

            Search.Text = company.name;

            AddedPage.Clear();

            GetData(1);
        }

        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            // Closes this screen instead of starting another one, so the user goes back to the
            // previous activity.
            this.Finish();

            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);

        }

        private void Monlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (Searching == false)
                    return;

                // Any exception below, including a failed int.Parse on the id, is swallowed by the
                // empty catch and the detail screen is not opened.
                string id = "";

                // Monaghese and estelam both use the Monaghesat adapter; everything else uses the
                // Mozayede adapter.
                if (Type == MType.monaghese || Type == MType.estelam)
                {
                    id = MonaghesatAdapter.items[e.Position].id;
                }
                else
                {
                    id = MozayedeAdapter.items[e.Position].id;
                }


                Intent intent = new Intent(this, typeof(MonagheseDetailActivity));

                // The detail screen receives the type as an int, the item's fav flag and the id as
                // a string.
                intent.PutExtra("type", (int)Type);
                intent.PutExtra("fav", Type == MType.monaghese || Type == MType.estelam ? MonaghesatAdapter.items[e.Position].fav : MozayedeAdapter.items[e.Position].fav);
                intent.PutExtra("id", id);

                // Recorded before the adapter refresh below, so the rows are redrawn after the
                // seen entry is added.
                this.SeenModel.AddSeen(int.Parse(id),Type);

                if (Type == MType.monaghese || Type == MType.estelam)
                {
                    MonaghesatAdapter.NotifyDataSetChanged();
                }
                else
                {
                    MozayedeAdapter.NotifyDataSetChanged();
                }

                StartActivity(intent);
            }
            catch
            { }
        }




        private void GetData(int Page)
        {
            // The page is recorded before the fetch; a failed fetch takes it out again.
            if (AddedPage.Contains(Page))
                return;

            AddedPage.Add(Page);


            // The dialog of a load still running is closed before its field is reused.
            progressDialog?.Dismiss();

            // Created and shown on the UI thread, before the worker thread starts.
            progressDialog = new ProgressDialog(this);

            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                try
                {

                    // The type picks the controller; estelam goes to EstelamController but fills
                    // MonaghesatAdapter.
                    switch (Type)
                    {
                        case MType.monaghese:
                            GetMonagheseData(Page);
                            break;
                        case MType.mozayede:
                            GetMozayadeData(Page);
                            break;

                        case MType.estelam:
                            GetEstelamData(Page);
                            break;
                    }

                }
                catch (Exception)
                {
                    // The failed page leaves AddedPage, so the next scroll asks for it again.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        AddedPage.Remove(Page);
                        // Example: if page 3 fails, Currentpage becomes 2 and IsLoading false, so
                        // the next qualifying scroll calls GetData(3) again.
                        Currentpage = Page - 1;
                        IsLoading = false;
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }



        private void GetMonagheseData(int Page)
        {


            var adapter = MonaghesatAdapter;
            // Runs on the worker thread; every filter except the page, CurrentCompanyId and the
            // token is left empty or 0.
            List<MonaghesatModel> serverdata = MonaghesatController.Search(Page, "", "", "", "", 0, CurrentCompanyId, "", "", 0, ShareController.Token);


            RunOnUiThread(() =>
            {
                // The items are appended on the UI thread; rows that come back after another
                // company was picked belong to the old adapter and are dropped.
                if (adapter != MonaghesatAdapter)
                    return;
                // A null result appends nothing and leaves FirstLoad set, but the dialog is still
                // dismissed below.
                if (serverdata != null)
                    MonaghesatAdapter.items.AddRange(serverdata);

                // The adapter is attached to the list once per pick, on the first non-null result;
                // later pages only append and notify.
                if (serverdata != null && FirstLoad)
                {
                    List.Adapter = MonaghesatAdapter;
                    
                    FirstLoad = false;
                }

                if (serverdata != null)
                {
                    MonaghesatAdapter.NotifyDataSetChanged();
                }

                progressDialog.Dismiss();

                // An empty list, or a first row with an empty title, swaps in a one-line message
                // adapter and leaves Searching unchanged.
                if (MonaghesatAdapter.items.Count > 0 && MonaghesatAdapter.items[0].title != "")
                {
                    Searching = true;
                }
                else
                {
                    List.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string> { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                }
            });
        }

        private void GetMozayadeData(int Page)
        {
            // Same flow as GetMonagheseData, but with MozayedeController and MozayedeAdapter.
            var adapter = MozayedeAdapter;
            List<MozayedeModel> serverdata = MozayedeController.Search(Page, "", "", "", "", 0, CurrentCompanyId, "", "", 0, ShareController.Token);


            RunOnUiThread(() =>
            {
                if (adapter != MozayedeAdapter)
                    return;
                if (serverdata != null)
                    MozayedeAdapter.items.AddRange(serverdata);

                if (serverdata != null && FirstLoad)
                {
                    List.Adapter = MozayedeAdapter;

                    FirstLoad = false;
                }

                if (serverdata != null)
                {
                    MozayedeAdapter.NotifyDataSetChanged();
                }

                progressDialog.Dismiss();

                if (MozayedeAdapter.items.Count > 0 && MozayedeAdapter.items[0].title != "")
                {
                    Searching = true;
                }
                else
                {
                    List.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string> { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                }
            });


        }


        private void GetEstelamData(int Page)
        {



            // Estelam rows are MonaghesatModel items, so this reuses MonaghesatAdapter and the
            // same display steps as monaghese.
            var adapter = MonaghesatAdapter;
            List<MonaghesatModel> serverdata = EstelamController.Search(Page, "", "", "", "", 0, CurrentCompanyId, "", "", 0, ShareController.Token);


            RunOnUiThread(() =>
            {
                if (adapter != MonaghesatAdapter)
                    return;
                if (serverdata != null)
                    MonaghesatAdapter.items.AddRange(serverdata);

                if (serverdata != null && FirstLoad)
                {
                    List.Adapter = MonaghesatAdapter;

                    FirstLoad = false;
                }

                if (serverdata != null)
                {
                    MonaghesatAdapter.NotifyDataSetChanged();
                }

                progressDialog.Dismiss();

                if (MonaghesatAdapter.items.Count > 0 && MonaghesatAdapter.items[0].title != "")
                {
                    Searching = true;
                }
                else
                {
                    List.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string> { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                }
            });


        }

        /// <summary>
        /// True from the moment a page is requested until the list's total count grows past
        /// PreviousTotalItemCount or the fetch fails.
        /// </summary>
        bool IsLoading = false;

        int PreviousTotalItemCount = 0;
        bool FirstLoad = true;
        /// <summary>
        /// How many rows before the end trigger the next page request.
        /// </summary>
        public int visibleThreshold = 15;




        private void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {

            // Both adapters exist only after a pick; with fewer than 15 rows in the adapter for
            // the current type, no further page is requested.
            if (MozayedeAdapter != null && MonaghesatAdapter != null)
            {
                if ((Type == MType.mozayede ? MozayedeAdapter.items.Count : MonaghesatAdapter.items.Count) < 15)
                {
                    return;
                }
            }

            // No paging before the first page has been attached to the list.
            if (FirstLoad)
                return;

            // Example: after requesting page 2 with PreviousTotalItemCount 15, a scroll event
            // reporting 30 rows clears IsLoading and stores 30.
            if (IsLoading && e.TotalItemCount > PreviousTotalItemCount)
            {
                IsLoading = false;
                this.PreviousTotalItemCount = e.TotalItemCount;
            }



            // Example: with TotalItemCount 30, VisibleItemCount 8 and FirstVisibleItem 7, 30 - 8 =
            // 22 is at most 7 + 15 = 22, so the next page is requested.
            if (!IsLoading && e.TotalItemCount - e.VisibleItemCount <= e.FirstVisibleItem + visibleThreshold
                && CurrentCompanyId != 0)
            {
                GetData(++Currentpage);
                IsLoading = true;
            }
        }
    }
}
