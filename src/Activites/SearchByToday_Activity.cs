/*
 * Lists the items of one MType dated today, a page at a time, and opens a detail screen when an
 * item is tapped. OnCreate loads the type from Box, builds both adapters and requests page 1.
 * GetData fetches a page on a background thread using today's Persian date with its slashes turned
 * into dashes. It appends the results to the adapter that matches the type and attaches that
 * adapter the first time. Monlist_Scroll requests the next page near the end of the list.
 * AddedPage, Currentpage and IsLoading are shared between these methods, so that each page is
 * requested once and a failed page can be requested again.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Content;
using Melralor.ir.Model;
using Android.Content.PM;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System;
using Melralor.ir.EClass;
using Melralor.ir.Controller;

namespace Melralor.ir.Activites
{
    [Activity(Label = "SearchByToday_Activity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class SearchByToday_Activity : Activity
    {
        private const string __MType = "MType";
        public MType MType { get; set; }
        public SeenModel SeenModel { get; set; }
        private ProgressDialog progressDialog;
        private ListView monlist;

        /// <summary>
        /// True until the first non-null result attaches an adapter to monlist; after that, later
        /// pages only notify the adapter.
        /// </summary>
        private bool FirstLoad = true;
        /// <summary>
        /// A new page is requested once the rows left below the visible ones are within this many
        /// of the first visible row.
        /// </summary>
        public int visibleThreshold = 15;

        /// <summary>
        /// OnCreate loads page 1 without moving this counter, so the first scroll asks for page 1
        /// again; AddedPage turns that request into a no-op, and the next scroll asks for page 2.
        /// </summary>
        private int Currentpage = 0;
        /// <summary>
        /// Set only after an adapter with a first item that has a non-empty title is shown; until
        /// then, item taps are ignored.
        /// </summary>
        private bool Searching = false;
        string CurrentCountry;
        private bool IsLoading = false;
        /// <summary>
        /// The list's item count when the last page arrived; a larger count tells Monlist_Scroll
        /// that the pending page has landed.
        /// </summary>
        private int PreviousTotalItemCount = 0;

        /// <summary>
        /// Pages already requested, or currently in flight, so the same page is never fetched twice
        /// at once.
        /// </summary>
        private List<int> AddedPage = new List<int>();
        public static Intent CreateIntent(Context c,MType MType)
        {
            Intent intent = new Intent(c, typeof(SearchByToday_Activity));
            intent.PutExtra(__MType, Box.Save(MType));
            return intent;
        }
        public MonaghesatAdapter MonaghesatAdapter { get; set; }
        public MozayedeAdapter MozayedeAdapter { get; set; }
        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        public SearchByToday_Activity()
        {
            SeenModel = new SeenModel();
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Typeface tf = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SearchByToday);
            MType = Box.Load<MType>(Intent.GetIntExtra(__MType, 0));
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.actionbar_title);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.b).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.t).Click += RegisterActivity_Click;
            TextView Title = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1);
            Title.Text = MType.GetMType() + " امروز";
            Title.SetTypeface(tf, TypefaceStyle.Normal);
            monlist = FindViewById<ListView>(Resource.Id.monlist);
            Button butDown = FindViewById<Button>(Resource.Id.butDown);
            LinearLayout Filters = FindViewById<LinearLayout>(Resource.Id.topSimpleSearch);
            monlist.ItemClick += Monlist_ItemClick;
            monlist.Scroll += Monlist_Scroll;
            MonaghesatAdapter = new MonaghesatAdapter(this, MType);
            MozayedeAdapter = new MozayedeAdapter(this);
            GetData(1);
        }

        void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.BackPageEnter, Resource.Animation.BackPageExit);
        }
        private void Monlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Taps are ignored while Searching is false, for example while the single-row
            // no-results ArrayAdapter is shown, because its positions do not index any adapter's
            // items.
            if (Searching == false)
                return;
            string ID = "";
            // monaghese and estelam use MonaghesatAdapter, and mozayede uses MozayedeAdapter; the
            // fav flag below follows the same split.
            if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                ID = MonaghesatAdapter.items[e.Position].id;
            else
                ID = MozayedeAdapter.items[e.Position].id;
            Intent detailIntent = new Intent(this, typeof(MonagheseDetailActivity));
            detailIntent.PutExtra("type", (int)MType);
            detailIntent.PutExtra("fav", (MType == Model.MType.monaghese || MType == Model.MType.estelam) ? MonaghesatAdapter.items[e.Position].fav : MozayedeAdapter.items[e.Position].fav);
            detailIntent.PutExtra("id", ID);
            // ID must be numeric text, because Int32.Parse throws on anything else before the
            // detail screen starts.
            SeenModel.AddSeen(Int32.Parse(ID), MType);
            // The adapter is notified so its rows are redrawn after the seen record is added.
            if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                MonaghesatAdapter.NotifyDataSetChanged();
            else
                MozayedeAdapter.NotifyDataSetChanged();
            StartActivity(detailIntent);
        }
        private void GetData(int Page)
        {
            // Added before the request starts; a page whose load fails is taken out again.
            if (AddedPage.Contains(Page))
                return;
            AddedPage.Add(Page);
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    List<MonaghesatModel> serverdata = new List<MonaghesatModel>();
                    List<MozayedeModel> mozayedeData = new List<MozayedeModel>();
                    // Only one of the two lists is filled for a given type; the other stays empty
                    // rather than null, so adding it below adds nothing.
                    switch (MType)
                    {
                        case Model.MType.monaghese:
                            serverdata = MonaghesatController.Search(Page, "", "", "", "", 0, 0, "", PersianDate.GetNowDate().Replace('/', '-'), 0, ShareController.Token);
                            break;
                        case Model.MType.mozayede:
                            mozayedeData = MozayedeController.Search(Page, "", "", "", "", 0, 0, "", PersianDate.GetNowDate().Replace('/', '-'), 0, ShareController.Token);
                            break;
                        case Model.MType.estelam:
                            serverdata = EstelamController.Search(Page, "", "", "", "", 0, 0, "", PersianDate.GetNowDate().Replace('/', '-'), 0, ShareController.Token);
                            break;
                    }
                    this.RunOnUiThread(() =>
                    {
                        // Adapter items are appended here on the UI thread, which the list reads
                        // them on.
                        if (serverdata != null)
                            MonaghesatAdapter.items.AddRange(serverdata);
                        if (mozayedeData != null)
                            MozayedeAdapter.items.AddRange(mozayedeData);
                        if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                        {
                            if (serverdata != null && FirstLoad)
                            {
                                monlist.Adapter = MonaghesatAdapter;
                                FirstLoad = false;
                            }
                            if (serverdata != null)
                                MonaghesatAdapter.NotifyDataSetChanged();
                        }
                        else
                        {
                            if (mozayedeData != null && FirstLoad)
                            {
                                monlist.Adapter = MozayedeAdapter;
                                FirstLoad = false;
                            }
                            if (mozayedeData != null)
                                MozayedeAdapter.NotifyDataSetChanged();
                        }
                        progressDialog.Dismiss();
                        if (MType == Model.MType.monaghese || MType == Model.MType.estelam)
                        {
                            // A first item with an empty title counts as no results and replaces
                            // the list with a message; once earlier pages have filled the adapter,
                            // a later page keeps Searching true.
                            if (MonaghesatAdapter.items.Count > 0 && MonaghesatAdapter.items[0].title != "")
                                Searching = true;
                            else
                                monlist.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, new List<string>()
                                    {"متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                        }
                        else
                        {
                            if (MozayedeAdapter.items.Count > 0 && MozayedeAdapter.items[0].title != "")
                                Searching = true;
                            else
                                monlist.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, new List<string>()
                                    {"متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                        }
                    });
                }
                catch (Exception)
                {
                    // The failed page leaves AddedPage, so the next scroll asks for it again.
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        // The page is removed from AddedPage and Currentpage is stepped back, so
                        // the next ++Currentpage asks for the same page. Example: if page 3 fails,
                        // Currentpage becomes 2 and the next scroll requests 3 again. Clearing
                        // IsLoading lets that scroll retry at once.
                        AddedPage.Remove(Page);
                        Currentpage = Page - 1;
                        IsLoading = false;
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }

        void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
            // Nothing more is loaded while the active adapter holds fewer than 15 items.
            if (MType == Model.MType.estelam || MType == Model.MType.monaghese)
                if (MonaghesatAdapter != null && MonaghesatAdapter.items.Count < 15)
                    return;
            if (MType == Model.MType.mozayede)
                if (MozayedeAdapter != null && MozayedeAdapter.items.Count < 15)
                    return;
            // While a page is pending, IsLoading is cleared only once the list's total grows past
            // the count recorded earlier, meaning the requested rows have arrived.
            if (IsLoading && e.TotalItemCount > PreviousTotalItemCount)
            {
                IsLoading = false;
                PreviousTotalItemCount = e.TotalItemCount;
            }
            // Example: with TotalItemCount 30, VisibleItemCount 10 and FirstVisibleItem 5, 30 - 10
            // = 20 is not above 5 + 15 = 20, so the next page is requested.
            if (!IsLoading && (e.TotalItemCount - e.VisibleItemCount <= (e.FirstVisibleItem + visibleThreshold)))
            {
                GetData(++Currentpage);
                IsLoading = true;
            }
        }
    }
}
