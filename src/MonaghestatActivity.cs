/*
 * Lists notices that match the filters passed in the Intent, loading them page by page from
 * MonaghesatController.Search as the user scrolls. GetData fetches one page on a background thread
 * and appends it to Adapter.items on the UI thread. Monlist_Scroll calls GetData with the next
 * page number when the end of the list comes within visibleThreshold rows. AddedPage, Currentpage
 * and IsLoading together keep a page from being requested twice and let a failed page be requested
 * again. Tapping a row records it as seen and opens MonagheseDetailActivity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Melralor.ir.Model;
using Melralor.ir.EClass;
using Melralor.ir.Controller;
using System;
using System.Collections.Generic;


namespace Melralor.ir
{
    [Activity(Label = "لیست مناقصات", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class MonaghestatActivity : Activity
    {
        readonly System.Threading.Tasks.TaskScheduler uiScheduler =
            System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext();
        
        /// <summary>
        /// Filter values read once in OnCreate and sent unchanged with every page request.
        /// </summary>
        string CurrentCountry = "";
        string CurrentSubCatId = "";
        string CurrentCatId = "";
        string KeyWord = "";

        public MonaghesatAdapter Adapter { get; set; }
        ProgressDialog progressDialog;
        LinearLayout mleftlistview;
        DrawerLayout mdrawerlayout;
        ListView monlist;
        ImageView picfav;


        /// <summary>
        /// Page numbers already requested or loaded; GetData ignores any page in this list.
        /// </summary>
        List<int> AddedPage = new List<int>();
        public SeenModel SeenModel { get; set; }
        /// <summary>
        /// FirstLoad makes the adapter attach to the list only with the first non-null result.
        /// Searching becomes true once real rows are shown and gates row clicks, so the single
        /// no-results message row cannot be opened.
        /// </summary>
        bool FirstLoad = true;
        bool Searching = false;
        /// <summary>
        /// Starts at 0 while OnCreate loads page 1 directly. The first scroll-triggered
        /// ++Currentpage therefore yields 1, which GetData skips as already requested, and the next
        /// trigger asks for page 2.
        /// </summary>
        int Currentpage;
        /// <summary>
        /// Read from the "Etebar" extra, 0 if missing, and passed to Search as it is.
        /// </summary>
        int Etebar;

        public MonaghestatActivity()
        {
            SeenModel = new SeenModel();
        }
        protected override void OnCreate(Bundle bundle)
        {
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.monaghesat_list);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.actionbar_main);


            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView1).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1).Click += RegisterActivity_Click;

            TextView tv_first = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1);
            TextView btnFav = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.btnFav);
            picfav = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.picFav);



            TextView search = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.btnSearch);
            ImageView picsearch = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.picSearch);

            search.Click += Search_Click;
            picsearch.Click += Search_Click;

            btnFav.Click += Fav_Click;
            picfav.Click += Fav_Click;

            tv_first.SetTypeface(font, TypefaceStyle.Normal);
            btnFav.SetTypeface(font, TypefaceStyle.Normal);


            monlist = FindViewById<ListView>(Resource.Id.monlist);

            mleftlistview = FindViewById<LinearLayout>(Resource.Id.leftcontent);
            mdrawerlayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            Button btnSearch = FindViewById<Button>(Resource.Id.btnsearch);
            LinearLayout search_btn = FindViewById<LinearLayout>(Resource.Id.search);



            monlist.ItemClick += Monlist_ItemClick;
            monlist.Scroll += Monlist_Scroll;

            CurrentCountry = Intent.GetStringExtra("CurrentCountry");
            CurrentSubCatId = Intent.GetStringExtra("CurrentSubCatId");
            CurrentCatId = Intent.GetStringExtra("CurrentCatId");
            KeyWord = Intent.GetStringExtra("KeyWord");
            Etebar = Intent.GetIntExtra("Etebar", 0);

            Adapter = new MonaghesatAdapter(this, MType.monaghese);
            GetData(1);
        }

        /// <summary>
        /// Closes the list and returns to the previous screen with the same slide animation as the
        /// back control.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Android.Resource.Animation.SlideInLeft, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Opens the favourites list for monaghese, passing the type as a string extra rather than
        /// an int.
        /// </summary>
        private void Fav_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(FavListActivity));
            intent.PutExtra("type", ((int)MType.monaghese).ToString());
            this.StartActivity(intent);
        }

        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Android.Resource.Animation.SlideInLeft, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Passes the row's id, type and fav value to the detail screen and records the id as seen
        /// before starting it. NotifyDataSetChanged lets the rows redraw after that. Any exception,
        /// such as int.Parse failing on a non-numeric id, is swallowed and nothing opens.
        /// </summary>
        private void Monlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (!Searching)
                    return;
                string id = Adapter.items[e.Position].id;
                Intent MonagheseDetailIntent = new Intent(this, typeof(MonagheseDetailActivity));
                MonagheseDetailIntent.PutExtra("type", (int)MType.monaghese);
                MonagheseDetailIntent.PutExtra("fav", Adapter.items[e.Position].fav);
                MonagheseDetailIntent.PutExtra("id",id);
                SeenModel.AddSeen(int.Parse(id), MType.monaghese);

                Adapter.NotifyDataSetChanged();
                StartActivity(MonagheseDetailIntent);
            }
            catch
            {
            }
        }

        private void GetData(int Page)
        {
            // The page is marked as requested before the fetch starts; a failed fetch takes it out
            // again.
            if (AddedPage.Contains(Page))
                return;

            AddedPage.Add(Page);

            // Any open filter drawer is closed before the loading dialog appears.
            mdrawerlayout.CloseDrawer(mleftlistview);
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {

                    // The remaining search parameters are sent as the constants 0, "", "" and 0
                    // for every page.
                    List<MonaghesatModel> serverdata = MonaghesatController.Search(Page, CurrentCatId,
                        CurrentSubCatId, CurrentCountry, KeyWord, Etebar, 0, "", "", 0, ShareController.Token);


                    RunOnUiThread(() =>
                    {
                        // The list is changed on the UI thread, which the list view reads it on.
                        if(serverdata!=null)
                            Adapter.items.AddRange(serverdata);

                        if (serverdata != null && FirstLoad)
                        {
                            monlist.Adapter = Adapter;
                            FirstLoad = false;
                        }
                        if (serverdata != null)
                            Adapter.NotifyDataSetChanged();
                        progressDialog.Dismiss();


                        // If there are no rows, or the first row has an empty title, the list view
                        // gets a one-row message adapter in place of Adapter. Searching then stays
                        // false, so that row cannot be clicked.
                        if (Adapter.items.Count > 0 && Adapter.items[0].title != "")
                            Searching = true;
                        else
                            monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1
, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });

                    });
                }
                catch (Exception)
                {
                    // The failed page leaves AddedPage, so the next scroll asks for it again.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        AddedPage.Remove(Page);
                        // Rolls the counter back so that the scroll handler's pre-increment
                        // produces the same page number again.
                        Currentpage = Page - 1;
                        // Clears IsLoading so the next scroll can trigger that retry at once.
                        IsLoading = false;
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }

        /// <summary>
        /// Number of rows from the end at which the next page is requested. The test below is
        /// equivalent to FirstVisible + Visible &gt;= Total - visibleThreshold.
        /// </summary>
        public int visibleThreshold = 15;
        private int PreviousTotalItemCount = 0;
        private bool IsLoading = false;

        /// <summary>
        /// Worked example: with 20 rows loaded, 8 visible and the first at position 0, 20 - 8 = 12
        /// &lt;= 0 + 15, so a page is requested and IsLoading is set. While IsLoading is set, no
        /// new request is made until TotalItemCount grows past PreviousTotalItemCount, that is,
        /// until that page's rows arrive.
        /// </summary>
        private void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
            // With fewer than 15 loaded rows no paging happens, so a first page shorter than that
            // is the whole list.
            if (Adapter != null && Adapter.items.Count < 15 )
                return;

            if (IsLoading && e.TotalItemCount > PreviousTotalItemCount)
            {
                IsLoading = false;
                PreviousTotalItemCount = e.TotalItemCount;
            }
            if (!IsLoading && (e.TotalItemCount - e.VisibleItemCount)
                    <= (e.FirstVisibleItem + visibleThreshold))
            {
                GetData(++Currentpage);
                IsLoading = true;
            }
        }
    }
}
