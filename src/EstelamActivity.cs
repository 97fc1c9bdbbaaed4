/*
 * Shows a paged list of search results of the estelam type, fetched with criteria passed in intent
 * extras, and loads more pages as the user scrolls near the end. GetData runs the search on a
 * worker thread and appends the results to the adapter on the UI thread. AddedPage, Currentpage,
 * IsLoading and PreviousTotalItemCount work together so that each page is requested once and a
 * failed page can be retried. Tapping a result records it as seen and opens the detail screen. The
 * action bar offers search, which only closes this screen, and favorites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Melralor.ir.Controller;
using Melralor.ir.Model;

namespace Melralor.ir
{
    [Activity(Label = "لیست استعلام بها",  ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class EstelamActivity : Activity
    {
        ProgressDialog progressDialog;
        /// <summary>
        /// Holds every result loaded so far across all pages, and both the list and the click
        /// handler index into its items.
        /// </summary>
        public Melralor.ir.EClass.MonaghesatAdapter Adapter { get; set; }

        //My layout
        LinearLayout mleftlistview;
        DrawerLayout mdrawerlayout;
        ListView monlist;
        ImageView picfav;
        public SeenModel SeenModel { get; set; }
        /// <summary>
        /// Becomes true once the first item has a non-empty title. Until then taps on the list are
        /// ignored, which also covers the one-row no-results adapter.
        /// </summary>
        bool Searching;


        //Current Page
        int Currentpage = 1;
        readonly TaskScheduler uiScheduler =
                TaskScheduler.FromCurrentSynchronizationContext();

        // sent criteria
        string CurrentCountry;
        string CurrentSubCatId;
        string CurrentCatId;
        string KeyWord = "";
        int Etebar;
        /// <summary>
        /// Page numbers already requested, which GetData checks to drop duplicate requests.
        /// </summary>
        List<int> AddedPage = new List<int>();

        /// <summary>
        /// Stays true until the first non-null result attaches Adapter to the list.
        /// </summary>
        bool FirstLoad = true;
        public EstelamActivity()
        {
            SeenModel = new SeenModel();
        }

        //scroll
        public int visibleThreshold = 15;
        /// <summary>
        /// Set when a page request starts, and cleared when the item count grows or the request
        /// fails.
        /// </summary>
        bool IsLoading;
        /// <summary>
        /// Item count recorded at the last finished load, so a larger TotalItemCount means new rows
        /// have arrived.
        /// </summary>
        int PreviousTotalItemCount;

        protected override void OnCreate(Bundle bundle)
        {
            var myfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.EstelamView);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.CustomActionBarView2);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnBack).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack).Click += RegisterActivity_Click;
            // In this layout the variable holds the back-label view, so the asset font goes on the
            // back label and the two other text items.
            var ActionBarText = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack);
            var TxtSearchBtn = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtSearchBtn);
            var picSearchBtn = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnSearch);
            var Favitem = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.favs);
            picfav = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnfavs);
            TxtSearchBtn.Click += Search_Click;
            picSearchBtn.Click += Search_Click;
            Favitem.Click += Fav_Click;
            picfav.Click += Fav_Click;

            ActionBarText.SetTypeface(myfont, TypefaceStyle.Normal);
            TxtSearchBtn.SetTypeface(myfont, TypefaceStyle.Normal);
            Favitem.SetTypeface(myfont, TypefaceStyle.Normal);

            monlist = FindViewById<ListView>(Resource.Id.monlist);
            mleftlistview = FindViewById<LinearLayout>(Resource.Id.leftlistview);
            mdrawerlayout = FindViewById<DrawerLayout>(Resource.Id.drawerlayout);
            var loadmore = FindViewById<LinearLayout>(Resource.Id.loadmore);
            monlist.ItemClick += Monlist_ItemClick;
            monlist.Scroll += Monlist_Scroll;

            //GetData
            CurrentCountry = Intent.GetStringExtra("CurrentCountry");
            CurrentSubCatId = Intent.GetStringExtra("CurrentSubCatId");
            CurrentCatId = Intent.GetStringExtra("CurrentCatId");
            KeyWord = Intent.GetStringExtra("KeyWord");
            // Etebar defaults to 0 when the caller did not supply it, and the string extras may be
            // null and are passed on as they are.
            Etebar = Intent.GetIntExtra("Etebar", 0);
            Adapter = new Melralor.ir.EClass.MonaghesatAdapter(this, MType.estelam);
            // Loads page 1, and later pages are requested from Monlist_Scroll.
            GetData(1);
        }

        /// <summary>
        /// Search opens no new screen here; it finishes this activity with the same transition as
        /// back.
        /// </summary>
        void Search_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
        }

        void Monlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!Searching) return;
            // Positions map straight onto Adapter.items because, once Searching is true, the list
            // shows this adapter.
            var id = Adapter.items[e.Position].id;
            var MonaghesatDetailIntent = new Intent(this, typeof(MonagheseDetailActivity));
            MonaghesatDetailIntent.PutExtra("type", (int)MType.estelam);
            MonaghesatDetailIntent.PutExtra("fav", Adapter.items[e.Position].fav);
            MonaghesatDetailIntent.PutExtra("id", id);
            // The id is stored as a string, and Int32.Parse throws if it is not numeric.
            var val = Int32.Parse(id);
            SeenModel.AddSeen(val,MType.estelam);
            // Redraws the rows after the seen record has been added.
            Adapter.NotifyDataSetChanged();
            StartActivity(MonaghesatDetailIntent);
        }

        void Fav_Click(object sender, EventArgs e)
        {
            var FavIntent = new Intent(this, typeof(FavListActivity));
            // The type is sent as a string because FavListActivity reads it with GetStringExtra
            // and then parses it.
            FavIntent.PutExtra("type", ((int)MType.estelam).ToString());
            StartActivity(FavIntent);
        }

        void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
        }

        void GetData(int Page)
        {
            // Each page number is fetched at most once, so repeated scroll events for the same
            // page do nothing; a page whose fetch fails is taken out again.
            if (AddedPage.Contains(Page)) return;
            AddedPage.Add(Page);
            // Each fetch closes the side drawer first.
            mdrawerlayout.CloseDrawer(mleftlistview);
            // Each request creates a new dialog and stores it in the field, replacing the
            // reference to any earlier one.
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();
            new System.Threading.Thread(() =>
            {
                try
                {
                    // Only the page and the criteria fields change between calls; the other
                    // arguments are fixed zero or empty values, with ShareController.Token last.
                    var serverdata = EstelamController.Search(Page, CurrentCatId, CurrentSubCatId, CurrentCountry, KeyWord, Etebar, 0, "", "", 0, ShareController.Token);

                    RunOnUiThread(() =>
                    {
                        if (serverdata != null)
                        {
                            // Items are appended on the UI thread, which the list reads them on.
                            Adapter.items.AddRange(serverdata);
                        }

                        // The adapter is attached to the list only on the first non-null result,
                        // and later pages just notify it.
                        if (serverdata != null && FirstLoad)
                        {
                            monlist.Adapter = Adapter;
                            FirstLoad = false;
                        }

                        if(serverdata !=null)
                            Adapter.NotifyDataSetChanged();

                        progressDialog.Dismiss();
                        
                        // If nothing has arrived or the first item's title is empty, the list is
                        // replaced by a one-row adapter with a no-match message. Example: page 1
                        // returns null, items stays empty, and Searching stays false.
                        if (Adapter.items.Count>0 && Adapter.items[0].title != "")
                        {
                            Searching = true;
                        }
                        else
                            monlist.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, new List<string>() { "متاسفانه هیچ یک از آگهی ها با گزینه های انتخابی شما مطابقت نداشت ، لطفاً با پارامتر های دیگر دوباره سعی کنید" });
                    });

                }
                catch (Exception)
                {
                    // The failed page leaves AddedPage, so the next scroll asks for it again.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        AddedPage.Remove(Page);
                        // Currentpage steps back so that the next ++Currentpage in Monlist_Scroll
                        // lands on the same page again. Example: page 3 fails, Currentpage becomes
                        // 2, and the next scroll requests 3.
                        Currentpage = Page - 1;
                        IsLoading = false;
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            }).Start();

        }

        void Monlist_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
            // With fewer than 15 items, such as one short first page, no further pages are ever
            // requested.
            if (Adapter != null &&  Adapter.items.Count < 15) return;
            // Once new rows have arrived since the last request, the load counts as finished and
            // the new count is stored.
            if (IsLoading && e.TotalItemCount > PreviousTotalItemCount)
            {
                IsLoading = false;
                PreviousTotalItemCount = e.TotalItemCount;
            }
            // Asks for the next page when the number of rows not shown is within visibleThreshold
            // of the first visible index. Example: 30 items, 8 visible, first visible 10 gives 30
            // - 8 = 22 <= 10 + 15 = 25, so page Currentpage + 1 is fetched.
            if (!IsLoading && (e.TotalItemCount - e.VisibleItemCount) <= (e.FirstVisibleItem + visibleThreshold))
            {
                GetData(++Currentpage);
               
                // GetData only starts the thread and returns, so IsLoading is set before the
                // result arrives.
                IsLoading = true;
            }
        }
    }
}
