/*
 * Lists listings filtered by a three-option spinner whose selected position is sent as the filter
 * value. Each selection makes new adapters, unbinds the list and requests page 1. GetData fetches
 * on a new thread and hands off to the fetch method for the current Type, which appends rows on
 * the UI thread. Each fetch method compares the adapter it started with against the current one,
 * so results for a superseded selection are dropped. Scrolling requests further pages with the
 * same IsLoading, PreviousTotalItemCount and AddedPage bookkeeping, and taps open
 * MonagheseDetailActivity only once Searching is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Melralor.ir.Model;

namespace Melralor.ir.Activites
{
    [Activity(Label = "SearchByMohlat_Activity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class SearchByMohlat_Activity : Activity
    {
        /// <summary>
        /// Extra key under which CreateIntent stores the boxed Type and OnCreate reads it back.
        /// </summary>
        private const string __Type = "Type";

        ProgressDialog progressDialog;
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        /// <summary>
        /// Spinner whose selected position becomes CurrentEtebar.
        /// </summary>
        Spinner Etebar;
        public MonaghesatAdapter MonaghesatAdapter { get; set; }
        public MozayedeAdapter MozayedeAdapter { get; set; }
        ListView monlist;
        /// <summary>
        /// Set once the bound adapter's first row has a non-empty title; taps are ignored while
        /// false.
        /// </summary>
        bool Searching;
        int Currentpage;
        /// <summary>
        /// Spinner position 0, 1 or 2, passed as the sixth argument of every Search call.
        /// </summary>
        int CurrentEtebar;
        private bool IsLoading;
        private int PreviousTotalItemCount = 0;
        public int visibleThreshold = 15;
        /// <summary>
        /// True until the first non-null page for the current selection binds its adapter to the
        /// list.
        /// </summary>
        private bool FirstLoad = true;
        /// <summary>
        /// Pages already requested for the current selection; cleared on every spinner change.
        /// </summary>
        private List<int> AddedPage = new List<int>();
        public SeenModel SeenModel { get; set; }
        public MType Type { get; set; }

        public SearchByMohlat_Activity()
        {
            SeenModel = new SeenModel();
        }

        public static Intent CreateIntent(Context c, MType Type)
        {
            Intent intent = new Intent(c, typeof(SearchByMohlat_Activity));
            intent.PutExtra(__Type, Box.Save(Type));
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Typeface font = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MohlatEtebarActivity);

            Type = Box.Load<MType>(Intent.GetIntExtra(__Type, 0));

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.ActivityHeaderBack);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.iv_back).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.tv_title_back).Click += RegisterActivity_Click;
            TextView tv_titlePage = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.tv_titlePage);
            tv_titlePage.Text = "جستجو بر اساس مهلت";
            tv_titlePage.SetTypeface(font, TypefaceStyle.Normal);


            TextView btn_search_mohlat_anjam = FindViewById<TextView>(Resource.Id.btn_search_mohlat_anjam);
            Etebar = FindViewById<Spinner>(Resource.Id.EtebarSpinner);
            monlist = FindViewById<ListView>(Resource.Id.lvMonaghesat);

            monlist.ItemClick += Monlist_ItemClick;
            monlist.Scroll += Monlist_Scroll;
            btn_search_mohlat_anjam.SetTypeface(font, TypefaceStyle.Normal);

            MonaghesatAdapter = new MonaghesatAdapter(this, Type);
            MozayedeAdapter = new MozayedeAdapter(this);

            // The three rows carry ids 0, 1 and 2 in spinner order, so the position stored as
            // CurrentEtebar equals the row id.
            Etebar.Adapter = new SingleRowAdapter(this, new List<CountryModel>() { new CountryModel() { id = 0, name = "همه" }, new CountryModel() { id = 1, name = "مهلت دار" }, new CountryModel() { id = 2, name = "مهلت گذشته" } });
            // OnCreate requests no data itself; every load starts from this handler.
            Etebar.ItemSelected += Etebar_ItemSelected;
        }

        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();

            OverridePendingTransition(Resource.Animation.animation_enter, Resource.Animation.animation_leave);
        }

        private void Etebar_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // All paging state is reset, and new adapter objects are made so results still in
            // flight for the previous selection fail the adapter check in the fetch methods and
            // are discarded.
            CurrentEtebar = e.Position;
            Currentpage = 1;
            PreviousTotalItemCount = 0;
            FirstLoad = true;
            Searching = false;
            AddedPage.Clear();
            MonaghesatAdapter = new MonaghesatAdapter(this, Type);
            MozayedeAdapter = new MozayedeAdapter(this);
            // The list stays empty until FirstLoad binds the new adapter.
            this.monlist.Adapter = null;
            GetData(1);
        }

        private void Monlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!Searching)
                return;

            string id = "";
            // The row is looked up in the adapter that matches Type, since only that adapter is
            // bound.
            if (Type == MType.monaghese || Type == MType.estelam)
                id = MonaghesatAdapter.items[e.Position].id;
            else
                id = MozayedeAdapter.items[e.Position].id;

            var intent = new Intent(this, typeof(MonagheseDetailActivity));
            intent.PutExtra("fav", Type == MType.monaghese || Type == MType.estelam ? MonaghesatAdapter.items[e.Position].fav : MozayedeAdapter.items[e.Position].fav);
            intent.PutExtra("type", (int)Type);
            intent.PutExtra("id", id);
            // The id is parsed as an int for SeenModel, then the matching adapter is notified so
            // the list redraws.
            SeenModel.AddSeen(int.Parse(id), Type);

            if (Type == MType.monaghese || Type == MType.estelam)
                MonaghesatAdapter.NotifyDataSetChanged();
            else
                MozayedeAdapter.NotifyDataSetChanged();

            this.StartActivity(intent);
        }

        private void GetData(int Page)
        {
            if (AddedPage.Contains(Page))
                return;
            AddedPage.Add(Page);

            // The dialog of a load still running is closed before its field is reused.
            this.progressDialog?.Dismiss();
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            // The fetch methods below run on this worker thread and post their results with
            // RunOnUiThread; an exception thrown by their Search call lands in the catch here.
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                try
                {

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
        /// Runs on the worker thread; the rows are appended on the UI thread. A null server result
        /// is not appended, and the rows already in the list stay bound. Rows that come back after
        /// the filter changed belong to the old adapter and are dropped.
        /// </summary>
        private void GetMonagheseData(int Page)
        {
            // The adapter is captured before the request so the UI callback can tell whether a
            // spinner change replaced it meanwhile.
            var adapter = MonaghesatAdapter;
            var serverdata = MonaghesatController.Search(Page, "", "", "", "", CurrentEtebar, 0, "", "", 0, ShareController.Token);

            RunOnUiThread(() =>
            {
                if (adapter != MonaghesatAdapter)
                    return;
                if (serverdata != null)
                    MonaghesatAdapter.items.AddRange(serverdata);

                // FirstLoad binds the adapter once per selection; later pages only notify.
                if (serverdata != null && FirstLoad)
                {
                    this.monlist.Adapter = MonaghesatAdapter;
                    FirstLoad = false;
                }

                if (serverdata != null)
                    MonaghesatAdapter.NotifyDataSetChanged();

                this.progressDialog.Dismiss();

                // Only the first row's title is checked; with no rows or an empty title, the list
                // shows a single no-match message row.
                if (MonaghesatAdapter.items.Count > 0 && MonaghesatAdapter.items[0].title != "")
                    Searching = true;
                else
                    this.monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
            });
        }

        private void GetMozayadeData(int Page)
        {
            // Same capture as in GetMonagheseData, against MozayedeAdapter.
            var adapter = MozayedeAdapter;
            var serverdata = MozayedeController.Search(Page, "", "", "", "", CurrentEtebar, 0, "", "", 0, ShareController.Token);

            RunOnUiThread(() =>
            {
                if (adapter != MozayedeAdapter)
                    return;
                if (serverdata != null)
                    MozayedeAdapter.items.AddRange(serverdata);

                if (serverdata != null && FirstLoad)
                {
                    this.monlist.Adapter = MozayedeAdapter;
                    FirstLoad = false;
                }

                if (serverdata != null)
                    MozayedeAdapter.NotifyDataSetChanged();

                this.progressDialog.Dismiss();

                if (MozayedeAdapter.items.Count > 0 && MozayedeAdapter.items[0].title != "")
                    Searching = true;
                else
                    this.monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
            });
        }

        private void GetEstelamData(int Page)
        {
            // Estelam rows go into MonaghesatAdapter, as monaghese rows do.
            var adapter = MonaghesatAdapter;
            var serverdata = EstelamController.Search(Page, "", "", "", "", CurrentEtebar, 0, "", "", 0, ShareController.Token);

            RunOnUiThread(() =>
            {
                if (adapter != MonaghesatAdapter)
                    return;
                if (serverdata != null)
                    MonaghesatAdapter.items.AddRange(serverdata);

                if (serverdata != null && FirstLoad)
                {
                    this.monlist.Adapter = MonaghesatAdapter;
                    FirstLoad = false;
                }

                if (serverdata != null)
                    MonaghesatAdapter.NotifyDataSetChanged();

                this.progressDialog.Dismiss();

                if (MonaghesatAdapter.items.Count > 0 && MonaghesatAdapter.items[0].title != "")
                    Searching = true;
                else
                    this.monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
            });
        }

        private void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
            // Lists with fewer than 15 rows are not paged: a first page of 12 rows returns here.
            // The count comes from the adapter matching Type.
            if (MozayedeAdapter != null && MonaghesatAdapter != null)
            {
                var count = Type == MType.mozayede ? MozayedeAdapter.items.Count : MonaghesatAdapter.items.Count;
                if (count < 15)
                    return;
            }

            // The pending page counts as arrived once the total item count exceeds the count
            // recorded last time.
            if (IsLoading && e.TotalItemCount > PreviousTotalItemCount)
            {
                IsLoading = false;
                PreviousTotalItemCount = e.TotalItemCount;
            }

            // Example: 45 items, 12 visible, first visible 20 gives 45 - 12 = 33 <= 20 + 15 = 35,
            // so the next page is requested.
            if (!IsLoading && (e.TotalItemCount - e.VisibleItemCount) <= (e.FirstVisibleItem + visibleThreshold))
            {
                Currentpage += 1;
                GetData(Currentpage);
                // IsLoading is set after GetData so further scroll events wait for the item count
                // to grow.
                IsLoading = true;
            }
        }
    }
}
