/*
 * Shows a paged list of MozayedeModel entries filtered by the category, subcategory, country,
 * keyword and Etebar values in the starting Intent. OnCreate wires the custom action bar and list
 * events, then loads page 1 through GetData. GetData runs MozayedeController.Search on a
 * background thread and posts the results back to the UI thread, where they are appended to the
 * shared MozayedeAdapter. Monlist_Scroll drives further pages: it watches how close the user is to
 * the end of the list and calls GetData with the next page number, using IsLoading,
 * PreviousTotalItemCount and AddedPage so each page is asked for once. Item clicks open
 * MonagheseDetailActivity only after a real result has arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Melralor.ir.Model;
using Android.Support.V4.Widget;
using Android.Content;
using Melralor.ir.EClass;
using Melralor.ir.Controller;
using static Android.Widget.AdapterView;
using System.Threading;
using System.Runtime;

namespace Melralor.ir
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "لیست مزایدات", Theme = "@style/CustomActionBarTheme")]
    public class MozayedatActivity : Activity
    {
        /// <summary>
        /// Replaced with a new dialog on each GetData call; a background callback dismisses
        /// whatever dialog this field holds when that callback runs.
        /// </summary>
        private ProgressDialog progressDialog;
        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        private LinearLayout mleftlistview;
        private DrawerLayout mdrawerlayout;
        private ListView monlist;
        /// <summary>
        /// Shared by the list, the item-click handler and GetData; items holds every page loaded so
        /// far in arrival order, so a list position indexes straight into it.
        /// </summary>
        public MozayedeAdapter Adapter { get; set; }
        private string KeyWord = "";

        private ImageView picfav;

        /// <summary>
        /// Set true once a load yields a first item with a non-empty title and never reset; until
        /// then item clicks are ignored, which also covers the single-row no-results message that
        /// may fill the list.
        /// </summary>
        private bool Searching;
        /// <summary>
        /// Last page number handed to GetData by scrolling; starts at 0 while OnCreate asks for
        /// page 1 directly.
        /// </summary>
        private int Currentpage;
        private string CurrentCountry;
        private string CurrentSubCatId;
        private string CurrentCatId;
        private int Etebar;

        public SeenModel SeenModel { get; set; }

        List<int> AddedPage = new List<int>();
        /// <summary>
        /// Lets the adapter be attached to the ListView once, on the first load that returns data;
        /// later pages only notify it.
        /// </summary>
        private bool FirstLoad = true;

        public MozayedatActivity()
        {
            SeenModel = new SeenModel();
        }

        protected override void OnCreate(Bundle bundle)
        {
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");


            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.MozayedatActivity);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);

            ActionBar.SetCustomView(Resource.Layout.CustomActionbar);

            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView1).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1).Click += RegisterActivity_Click;


            var firsttitle = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1);
            var txtsearch = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView3);
            var btnsearch = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView2);
            btnsearch.Click += Search_Click;
            txtsearch.Click += Search_Click;

            var txtfav = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView2);
            var btnfav = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.picfav);
            txtfav.Click += Fav_Click;
            btnfav.Click += Fav_Click;

            firsttitle.SetTypeface(font, TypefaceStyle.Normal);
            txtsearch.SetTypeface(font, TypefaceStyle.Normal);
            txtfav.SetTypeface(font, TypefaceStyle.Normal);


            monlist = FindViewById<ListView>(Resource.Id.MozayedLists);

            mleftlistview = FindViewById<LinearLayout>(Resource.Id.MozayedpanelListview);
            mdrawerlayout = FindViewById<DrawerLayout>(Resource.Id.MozayedDrawerLayout);

            var SpMain = FindViewById<LinearLayout>(Resource.Id.MozayedSlidingUpPanelLayout);
            picfav = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.picfav);
            monlist.ItemClick += Monlist_ItemClick;
            monlist.Scroll += Monlist_Scroll;

            // Filter values from the caller; a missing string extra arrives as null and a missing
            // Etebar as 0, and all are passed unchanged to every page request.
            CurrentCountry = this.Intent.GetStringExtra("CurrentCountry");
            CurrentSubCatId = this.Intent.GetStringExtra("CurrentSubCatId");
            CurrentCatId = this.Intent.GetStringExtra("CurrentCatId");
            KeyWord = this.Intent.GetStringExtra("KeyWord");
            Etebar =this.Intent.GetIntExtra("Etebar", 0);
            // Created before GetData(1) because the background callback appends to Adapter.items.
            Adapter = new MozayedeAdapter(this);

            GetData(1);
        }

        /// <summary>
        /// Only closes this screen with a fade animation, returning to the activity beneath it.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            this.Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.hold);
        }

        private void Monlist_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Searching)
            {

                // Positions map directly to Adapter.items because this adapter backs the list
                // whenever Searching is true.
                var id = Adapter.items[e.Position].id;
                var intent = new Intent(this, typeof(MonagheseDetailActivity));
                intent.PutExtra("type", (int)MType.mozayede);
                intent.PutExtra("fav", Adapter.items[e.Position].fav);
                intent.PutExtra("id", id);
                // The id is parsed as an int here, so a non-numeric id throws before the detail
                // screen opens; the list is redrawn after the seen record changes.
                SeenModel.AddSeen(int.Parse(id), MType.mozayede);
                Adapter.NotifyDataSetChanged();
                this.StartActivity(intent);
            }

        }

        private void Fav_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(FavListActivity));
            // The type is sent as a string here, unlike the int extra used for the detail screen.
            intent.PutExtra("type", Convert.ToString((int)MType.mozayede));
            this.StartActivity(intent);
        }
        /// <summary>
        /// Closes this screen the same way as Search_Click; wired to the action bar's first image
        /// and title.
        /// </summary>
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.hold);
        }

        /// <summary>
        /// Each call starts its own thread, so results from different pages are appended in the
        /// order their callbacks run, not strictly by page number.
        /// </summary>
        private void GetData(int Page)
        {

            // AddedPage records every page number requested, so a page is fetched at most once,
            // even if scrolling fires the threshold check again before the previous load has grown
            // the list; a page whose fetch fails is taken out again.
            if (AddedPage.Contains(Page))
            {
                return;
            }
            AddedPage.Add(Page);


            mdrawerlayout.CloseDrawer(mleftlistview);

            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            new Thread(new ThreadStart(delegate
            {

                try
                {

                    // Runs on the worker thread. Arguments are the page, category, subcategory,
                    // country, keyword and Etebar, then fixed 0 and empty-string values, then the
                    // shared token.
                    List<MozayedeModel> serverdata = MozayedeController.Search(Page, CurrentCatId, CurrentSubCatId, CurrentCountry,KeyWord, Etebar, 0, "", "", 0, ShareController.Token);

                    // Everything below touches views, so it is posted to the UI thread; an
                    // exception thrown inside this lambda happens later on that thread and is not
                    // caught by the surrounding try.
                    RunOnUiThread(() =>
                    {
                        if (serverdata != null)
                        {
                            // Items are appended on the UI thread, which the list reads them on.
                            Adapter.items.AddRange(serverdata);
                        }

                        // A null first result leaves FirstLoad true, so a later successful page
                        // still attaches the adapter.
                        if (serverdata != null && FirstLoad)
                        {
                            monlist.Adapter = Adapter;
                            FirstLoad = false;
                        }



                        if (serverdata != null)
                        {
                            Adapter.NotifyDataSetChanged();

                        }


                        progressDialog.Dismiss();
                        // Results count only if the first loaded item has a non-empty title;
                        // otherwise, including when nothing has loaded, the list gets a single
                        // message row and Searching stays false.
                        if (Adapter.items.Count > 0 && Adapter.items[0].title != "")
                        {
                            Searching = true;
                        }
                        else
                        {
                            monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string> { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                            return;
                        }
                    });

                }
                catch (Exception)
                {
                    // The failed page leaves AddedPage, so the next scroll asks for it again.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        AddedPage.Remove(Page);
                        // Rewinding makes the next ++Currentpage in Monlist_Scroll produce this
                        // same page: if page 3 fails, Currentpage becomes 2 and the retry asks for
                        // 3.
                        Currentpage = Page - 1;
                        // Cleared so the next qualifying scroll event can retry at once, since the
                        // item count has not grown.
                        IsLoading = false;
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }
        private void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {


            // With fewer than 15 loaded items no further page is requested; this also stops paging
            // while the no-results message is shown, as items is then empty.
            if (Adapter != null && Adapter.items.Count < 15)
            {
                return;
            }

            // IsLoading clears only once the list has grown past the count recorded at the last
            // clear. Currentpage starts at 0, so the first trigger asks for page 1, which
            // AddedPage already holds, and returns at once; since PreviousTotalItemCount is still
            // 0, the next scroll event clears IsLoading and page 2 is requested.
            if (IsLoading)
                if (e.TotalItemCount > PreviousTotalItemCount)
                {
                    IsLoading = false;
                    PreviousTotalItemCount = e.TotalItemCount;
                }

            // Loads when the end is within visibleThreshold rows of the first visible one: with 30
            // items, 8 visible and the first visible at 7, 30 - 8 = 22 <= 7 + 15, so the next page
            // is fetched.
            if (!IsLoading && (e.TotalItemCount - e.VisibleItemCount) <= (e.FirstVisibleItem + visibleThreshold))
            {
                GetData(++Currentpage);
                IsLoading = true;
            }
        }


        bool IsLoading = false;
        int PreviousTotalItemCount = 0;
        /// <summary>
        /// Row distance from the end at which the next page is requested; the same 15 as the
        /// minimum item count checked in Monlist_Scroll.
        /// </summary>
        public int visibleThreshold = 15;


    }
}
