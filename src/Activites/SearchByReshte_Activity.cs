/*
 * Shows the categories of one MType as an expandable list of top-level groups and their
 * sub-groups, and opens the matching search screen when a child row is tapped. CreateIntent stores
 * the type and favourites in Box. OnCreate loads them back, builds the action bar and a first
 * adapter, then calls LoadData. LoadData fetches the category list on a background thread. Back on
 * the UI thread it replaces the adapter, subscribes to its ChildItemClick and lets LoadAdapter
 * fill the adapter and attach it to the list.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;
using Melralor.ir.Model;
using Android.Content.PM;
using Android.Content;
using Android.Views.InputMethods;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Android.Webkit;
using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Android.Net;
using Melralor.ir.Adapters;

namespace Melralor.ir.Activites
{
    [Activity(Label = "SearchByReshte_Activity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class SearchByReshte_Activity : Activity
    {
        /// <summary>
        /// FavCategoryModel and CategoryModel are created in the constructor and are used from
        /// LoadData's background thread to fetch favourites and categories.
        /// </summary>
        public FavCategoryModel FavCategoryModel { get; set; }
        public CategoryModel CategoryModel { get; set; }

        /// <summary>
        /// Decides both which category list LoadData requests and which activity a child tap opens.
        /// </summary>
        public MType MType { get; set; }
        public ExpandableDataAdapter ExpandableDataAdapter { get; set; }

        private ProgressDialog progressDialog;
        private const string __Type = "__Type";
        private const string __FavCat = "__FavCat";
        /// <summary>
        /// Gets an adapter only in LoadAdapter, so it stays empty if LoadData fails.
        /// </summary>
        private ExpandableListView CatList;
        /// <summary>
        /// Starts as the list loaded from the Intent and may be replaced in LoadData by a fresh
        /// server copy before the new adapter is built from it.
        /// </summary>
        public List<FavCategoryTemp> FavCat { get; set; }

        /// <summary>
        /// The type and favourites are passed through Box, and only the returned int goes
        /// into the Intent; OnCreate loads them back with the same keys.
        /// </summary>
        public static Intent CreateIntent(Context context, MType type, List<FavCategoryTemp> FavCat)
        {
            Intent intent = new Intent(context, typeof(SearchByReshte_Activity));
            intent.PutExtra(__Type, Box.Save(type));
            intent.PutExtra(__FavCat, Box.Save(FavCat));
            return intent;
        }
        public SearchByReshte_Activity()
        {
            FavCategoryModel = new FavCategoryModel();
            CategoryModel = new CategoryModel();
        }
        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        protected override void OnCreate(Bundle bundle)
        {
            // The BYekan font from the assets is applied only to the action bar title.
            Typeface tf = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SearchByReshte);
            // The extras hold Box handles rather than the values themselves, so the int
            // read here must be the one CreateIntent saved.
            MType = Box.Load<MType>(Intent.GetIntExtra(__Type, 0));
            FavCat = Box.Load<List<FavCategoryTemp>>(Intent.GetIntExtra(__FavCat, 0));
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.actionbar_title);
            // Both the back image and the text beside it close this screen through
            // RegisterActivity_Click.
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.b).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.t).Click += RegisterActivity_Click;
            TextView Title = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1);
            Title.Text = "جستجوی بر اساس رشته";
            Title.SetTypeface(tf, TypefaceStyle.Normal);

            CatList = FindViewById<ExpandableListView>(Resource.Id.expandableListView1);
            // This adapter is replaced in LoadData once the server list arrives, and the
            // ChildItemClick subscription is made on that new instance.
            ExpandableDataAdapter = new ExpandableDataAdapter(FavCat, this, MType);
            LoadData();
        }

        void ExpandableDataAdapter_ChildItemClick(int groupPosition, int childPosition)
        {
            // DataHeader holds the top-level categories in server order, and DataChild maps each
            // of them to its list of children, so the two positions pick out one Category. Index 0
            // of every child list is the "all" row that LoadAdapter inserts.
            Category category = ExpandableDataAdapter.DataChild[ExpandableDataAdapter.DataHeader[groupPosition]][childPosition];
            Intent intent;
            // monaghese opens MonaghestatActivity, mozayede opens MozayedatActivity, and estelam
            // or any other value opens EstelamActivity.
            if (this.MType == Model.MType.monaghese)
                intent = new Intent(this, typeof(MonaghestatActivity));
            else if (this.MType == Model.MType.mozayede)
                intent = new Intent(this, typeof(MozayedatActivity));
            else
                intent = new Intent(this, typeof(EstelamActivity));
            // Country, keyword and Etebar are left empty or zero here, and only the category ids
            // come from the tapped row.
            intent.PutExtra("CurrentCountry", "");
            // A row with pr 0 is the inserted "all" row carrying its parent's id, so it is sent as
            // a category; any other row is sent as a sub-category. Example: under header id 7,
            // tapping index 0 gives CurrentCatId "7" and CurrentSubCatId "", while child id 12
            // with pr 7 gives CurrentSubCatId "12" and CurrentCatId "".
            intent.PutExtra("CurrentSubCatId", category.pr == 0 ? "" : category.id.ToString());
            intent.PutExtra("CurrentCatId", category.pr == 0 ? category.id.ToString() : "");
            intent.PutExtra("KeyWord", "");
            intent.PutExtra("Etebar", 0);
            this.StartActivity(intent);
            OverridePendingTransition(Resource.Animation.LeftMenuAnimationIn, Resource.Animation.LeftMenuAnimationOut);
        }
        void RegisterActivity_Click(object sender, EventArgs e)
        {
            // Finish runs first and OverridePendingTransition second, so the screen closes with
            // the back-page animations.
            Finish();
            OverridePendingTransition(Resource.Animation.BackPageEnter, Resource.Animation.BackPageExit);
        }

        /// <summary>
        /// The server calls run on a plain thread, and every view change goes through
        /// RunOnUiThread, because Android lets only the UI thread touch views.
        /// </summary>
        private void LoadData()
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("درحال دریافت...");
            progressDialog.Show();
            List<Category> ServerItems = new List<Category>();
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    ServerItems = CategoryModel.MozayedeCategorySubCategoryList(MType);
                    UserModel userModel = new UserModel();
                    // Favourites are fetched again when a stored user exists or the token is
                    // empty; otherwise FavCat keeps the list that came from the Intent.
                    if(userModel.Get()!=null||string.IsNullOrEmpty(ShareController.Token))
                    {
                        this.FavCat = FavCategoryModel.GetFav(MType);
                    }
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        // A new adapter is built here from the possibly updated FavCat, so the one
                        // made in OnCreate is dropped. LoadAdapter must run after this line
                        // because it fills this instance.
                        ExpandableDataAdapter = new ExpandableDataAdapter(this.FavCat, this, MType);
                        ExpandableDataAdapter.ChildItemClick += ExpandableDataAdapter_ChildItemClick;
                        LoadAdapter(ServerItems);
                    });
                }
                catch (Exception)
                {
                    // On any exception the dialog is closed and a toast is shown, and CatList is
                    // left without an adapter.
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                    });
                }
            })).Start();

        }
        /// <summary>
        /// Top-level categories are the items with pr 0, and each one's children are the items
        /// whose pr equals its id, kept in server order with an "all" row put first. Example: items
        /// {id 3, pr 0}, {id 9, pr 3} and {id 10, pr 3} give one header 3 with children [all (id 3,
        /// pr 0), 9, 10].
        /// </summary>
        private void LoadAdapter(List<Category> Cat)
        {
            foreach (Category c in Cat.Where(c => c.pr == 0))
            {
                ExpandableDataAdapter.DataHeader.Add(c);
                List<Category> children = Cat.Where(ca => ca.pr == c.id).ToList();
                // The "all" row copies the parent's id and fav and sets pr 0, which the click
                // handler reads in order to send the parent as a category.
                children.Insert(0, new Category() { name = "همه زیرگروه ها", pr = 0, id = c.id, fav = c.fav, type = (int)MType });
                ExpandableDataAdapter.DataChild.Add(c, children);
            }
            CatList.SetAdapter(ExpandableDataAdapter);
        }

    }
}
