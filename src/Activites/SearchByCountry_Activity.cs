/*
 * Searches listings by province or country. On start it downloads the country list on a worker
 * thread and opens the SelectCountry picker. The picker's result (request code 1000) becomes a
 * comma-separated id filter. Each page is fetched on a new thread through the controller that
 * matches MType, then appended on the UI thread to MonaghesatAdapter (monaghese, estelam) or
 * MozayedeAdapter (mozayede). The scroll handler, GetData and OnActivityResult share Currentpage,
 * IsLoading, PreviousTotalItemCount and AddedPage, which must be reset together whenever the
 * selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Melralor.ir.Model;

namespace Melralor.ir.Activites
{
    [Activity(Label = "SearchByCountry_Activity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class SearchByCountry_Activity : Activity
    {
        /// <summary>
        /// Extra key under which CreateIntent stores the boxed MType and OnCreate reads it back.
        /// </summary>
        private const string __MType = "MType";

        /// <summary>
        /// Countries returned by the picker; scroll paging runs only while this holds at least one
        /// entry, which OnActivityResult ensures by adding an id 0 placeholder when nothing was
        /// picked.
        /// </summary>
        public List<CountryModel> SelectedCountry { get; set; }
        /// <summary>
        /// Full country list from ShareController.CountryList, passed to the picker each time it
        /// opens.
        /// </summary>
        public List<CountryModel> liCountry { get; set; }
        ProgressDialog progressDialog;
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        public MonaghesatAdapter MonaghesatAdapter { get; set; }
        public MozayedeAdapter MozayedeAdapter { get; set; }
        ListView monlist;
        /// <summary>
        /// Last page requested; the scroll handler increments it before calling GetData, and a
        /// failed load steps it back.
        /// </summary>
        int Currentpage;
        /// <summary>
        /// Set once the bound adapter's first row has a non-empty title; item taps are ignored
        /// while false, so the no-match row and rows shown during a reload cannot be opened.
        /// </summary>
        private bool Searching;
        /// <summary>
        /// Set by a new picker result and consumed by the next successful GetData, which clears the
        /// old rows before appending.
        /// </summary>
        private bool ChangeSearch;
        /// <summary>
        /// Comma-separated ids sent as the country argument of every Search call, e.g. "3,7", or
        /// "0" when nothing was picked.
        /// </summary>
        private string CurrentCountry;
        /// <summary>
        /// Number of rows before the end at which the next page is requested; see Monlist_Scroll.
        /// </summary>
        public int visibleThreshold = 15;
        /// <summary>
        /// True from a page request until the list's total item count grows, which blocks further
        /// requests in between.
        /// </summary>
        private bool IsLoading;
        /// <summary>
        /// Item count recorded when the last pending page arrived; a larger count on a later scroll
        /// means the next page has landed.
        /// </summary>
        private int PreviousTotalItemCount = 0;
        /// <summary>
        /// Pages already requested, so repeated scroll events never fetch the same page twice.
        /// </summary>
        private List<int> AddedPage = new List<int>();
        public SeenModel SeenModel { get; set; }
        public MType MType { get; set; }

        public SearchByCountry_Activity()
        {
            SelectedCountry = new List<CountryModel>();
            liCountry = new List<CountryModel>();
            SeenModel = new SeenModel();
        }

        /// <summary>
        /// Builds the launch intent; the MType goes through Box.Save into an int extra.
        /// </summary>
        public static Intent CreateIntent(Context c, MType MType)
        {
            Intent intent = new Intent(c, typeof(SearchByCountry_Activity));
            intent.PutExtra(__MType, Box.Save(MType));
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Typeface font = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SearchByCountry_Activity);

            // GetIntExtra returns 0 when the extra is absent, and that 0 is what Box.Load
            // receives.
            MType = Box.Load<MType>(Intent.GetIntExtra(__MType, 0));

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.ActivityHeaderBack);
            // The back arrow and the back title both finish the activity with the custom exit
            // animation.
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.iv_back).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.tv_title_back).Click += RegisterActivity_Click;
            TextView tv_titlePage = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.tv_titlePage);
            tv_titlePage.Text = "جستجو بر اساس استان - کشور";
            tv_titlePage.SetTypeface(font, TypefaceStyle.Normal);

            Button btnSearchByCountry = FindViewById<Button>(Resource.Id.btnSearchByCountry);
            btnSearchByCountry.Click += SearchByCountry_Activity_Click;


            btnSearchByCountry.SetTypeface(font, TypefaceStyle.Normal);
            tv_titlePage.SetTypeface(font, TypefaceStyle.Normal);


            monlist = FindViewById<ListView>(Resource.Id.lvMonaghesat);
            var btn_more = FindViewById<Button>(Resource.Id.btn_more);
            var search_bar = FindViewById<LinearLayout>(Resource.Id.search_bar);


            monlist.ItemClick += Monlist_ItemClick;
            monlist.Scroll += Monlist_Scroll;

            // Both adapters are created up front because GetData appends to both, one of them with
            // an empty list.
            MonaghesatAdapter = new MonaghesatAdapter(this, MType);
            MozayedeAdapter = new MozayedeAdapter(this);

            // The country list load opens the picker by itself once it finishes.
            LoadCountry();
        }

        private void SearchByCountry_Activity_Click(object sender, EventArgs e)
        {
            // Reopens the picker with the current selection; request code 1000 is the one
            // OnActivityResult handles.
            StartActivityForResult(SelectCountry.CreateIntent(this, liCountry, SelectedCountry), 1000);
        }

        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();

            OverridePendingTransition(Resource.Animation.animation_enter, Resource.Animation.animation_leave);
        }

        private void Monlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!Searching)
                return;

            // The row is looked up in the adapter that matches MType, since only that adapter is
            // bound to the list.
            string id = "";
            if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                id = MonaghesatAdapter.items[e.Position].id;
            else
                id = MozayedeAdapter.items[e.Position].id;

            var intent = new Intent(this, typeof(MonagheseDetailActivity));
            intent.PutExtra("type", (int)MType);
            intent.PutExtra("fav", MType == Model.MType.monaghese || MType == Model.MType.estelam ? MonaghesatAdapter.items[e.Position].fav : MozayedeAdapter.items[e.Position].fav);
            intent.PutExtra("id", id);
            // The id is parsed as an int for SeenModel, then the matching adapter is notified so
            // the list redraws.
            SeenModel.AddSeen(int.Parse(id), MType);

            if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                MonaghesatAdapter.NotifyDataSetChanged();
            else
                MozayedeAdapter.NotifyDataSetChanged();

            this.StartActivity(intent);
        }

        private void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
            // Paging stays off until a country selection exists.
            if (SelectedCountry.Count > 0)
            {
                // The pending page counts as arrived once the total item count exceeds the count
                // recorded last time.
                if (IsLoading && e.TotalItemCount > PreviousTotalItemCount)
                {
                    IsLoading = false;
                    PreviousTotalItemCount = e.TotalItemCount;
                }

                // Example: 30 items, 10 visible, first visible 5 gives 30 - 10 = 20 <= 5 + 15 =
                // 20, so page Currentpage + 1 is requested.
                if (!IsLoading && (e.TotalItemCount - e.VisibleItemCount) <= (e.FirstVisibleItem + visibleThreshold))
                {
                    Currentpage += 1;
                    GetData(Currentpage);
                    IsLoading = true;
                }
            }
        }

        private void GetData(int Page)
        {
            // A page already in AddedPage returns without a request or dialog, even though the
            // caller has already advanced Currentpage.
            if (AddedPage.Contains(Page))
                return;
            AddedPage.Add(Page);

            // A request that overlaps another closes the other's dialog rather than leaving it on
            // screen.
            progressDialog?.Dismiss();
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            // The request runs on a plain thread; every touch of views or adapters is posted back
            // with RunOnUiThread.
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                try
                {
                    // The page is gathered here and handed to the adapters only on the UI thread,
                    // which the list reads them on.
                    var serverdata = new List<MonaghesatModel>();
                    var mozayedeData = new List<MozayedeModel>();
                    // An MType outside the three cases leaves both lists empty.
                    switch (MType)
                    {
                        case Model.MType.monaghese:

                            // Only the page, CurrentCountry and the token vary; the other filter
                            // arguments are passed empty or 0.
                            serverdata.AddRange(MonaghesatController.Search(Page, "", "", CurrentCountry, "", 0, 0, "", "", 0, ShareController.Token));
                            break;
                        case Model.MType.mozayede:

                            mozayedeData.AddRange(MozayedeController.Search(Page, "", "", CurrentCountry, "", 0, 0, "", "", 0, ShareController.Token));
                            break;
                        case Model.MType.estelam:
                            serverdata.AddRange(EstelamController.Search(Page, "", "", CurrentCountry, "", 0, 0, "", "", 0, ShareController.Token));
                            break;
                    }

                    RunOnUiThread(() =>
                    {
                        // A new country pick drops the old rows here, right before the first page
                        // of the new search is appended.
                        if (ChangeSearch)
                        {
                            if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                                MonaghesatAdapter.items.Clear();
                            else
                                MozayedeAdapter.items.Clear();
                            ChangeSearch = false;
                        }
                        // Both lists are appended; the one not matching MType is empty, so its
                        // adapter gains nothing.
                        MonaghesatAdapter.items.AddRange(serverdata);
                        MozayedeAdapter.items.AddRange(mozayedeData);

                        if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                        {
                            // Page 1 binds the adapter, replacing any no-match adapter from an
                            // earlier search; later pages only notify.
                            if (Page == 1)
                                this.monlist.Adapter = MonaghesatAdapter;

                            MonaghesatAdapter.NotifyDataSetChanged();
                        }
                        else
                        {
                            if (Page == 1)
                                this.monlist.Adapter = MozayedeAdapter;

                            MozayedeAdapter.NotifyDataSetChanged();
                        }

                        this.progressDialog.Dismiss();

                        if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                        {
                            // Only the first row's title is checked. With no rows or an empty
                            // title, the list shows a single no-match message row and Searching
                            // keeps its value.
                            if (MonaghesatAdapter.items.Count > 0 && MonaghesatAdapter.items[0].title != "")
                                Searching = true;
                            else
                                this.monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                        }
                        else
                        {
                            if (MozayedeAdapter.items.Count > 0 && MozayedeAdapter.items[0].title != "")
                                Searching = true;
                            else
                                this.monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                        }
                    });
                }
                catch (Exception)
                {
                    // The failed page leaves AddedPage, so the next scroll asks for it again.
                    RunOnUiThread(() =>
                    {
                        this.progressDialog.Dismiss();
                        AddedPage.Remove(Page);
                        // Example: a failed page 3 sets Currentpage to 2, so the next scroll
                        // increment requests page 3 again.
                        Currentpage = Page - 1;
                        IsLoading = false;
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }

        /// <summary>
        /// Fetches the country list on a worker thread, then dismisses the dialog and opens the
        /// picker on the UI thread; on failure only the dialog is dismissed and no picker opens.
        /// </summary>
        private void LoadCountry()
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                try
                {
                    liCountry = ShareController.CountryList();
                    RunOnUiThread(() =>
                    {
                        this.progressDialog.Dismiss();
                        StartActivityForResult(SelectCountry.CreateIntent(this, liCountry, SelectedCountry), 1000);
                    });
                }
                catch (Exception)
                {
                    this.progressDialog.Dismiss();
                }
            })).Start();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only the picker's OK result is handled; a cancel leaves the current search and its
            // rows in place.
            if (resultCode == Result.Ok && requestCode == 1000)
            {
                SelectedCountry = SelectCountry.GetIntent(data);
                ChangeSearch = true;
                CurrentCountry = "";
                // Example: ids 3 and 7 build "3,7,", and the trailing comma is removed below to
                // give "3,7".
                foreach (CountryModel item in SelectedCountry)
                    CurrentCountry += item.id + ",";

                if (CurrentCountry.Count() > 0)
                    CurrentCountry = CurrentCountry.Remove(CurrentCountry.Length - 1);

                if (CurrentCountry == "")
                {
                    // The id 0 placeholder keeps SelectedCountry non-empty so scroll paging works,
                    // and "0" is sent as the country filter.
                    SelectedCountry.Add(new CountryModel() { id = 0, name = "" });
                    CurrentCountry = "0";
                }

                // Paging state is reset so page 1 is not skipped as already added and page 2
                // follows it.
                AddedPage.Clear();
                PreviousTotalItemCount = 0;
                Currentpage = 1;
                // Taps wait for the new results; page 1 counts as loading until its rows arrive.
                Searching = false;
                GetData(1);
                // IsLoading is set after GetData so the scroll handler waits until page 1 grows
                // the item count.
                IsLoading = true;
            }
        }
    }
}
