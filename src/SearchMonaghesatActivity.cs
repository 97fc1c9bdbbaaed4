/*
 * Builds a search form whose category, subcategory, country and Etebar choices become intent
 * extras for MonaghestatActivity. It follows the same flow as SearchEstelamActivity, but here both
 * the category and subcategory lists come from MonaghesatController, and the country label uses "|
 * " as its separator. Countries and categories load together on a background thread behind a
 * progress dialog. Each category pick then loads subcategories on its own thread, with results
 * applied on the UI thread only if that category is still selected. Picks gathered in liCat, or
 * the spinner selections when liCat is empty, are joined into comma-separated id strings for the
 * search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Melralor.ir.EClass;
using Melralor.ir.Model;
using System.Threading.Tasks;
using System.Threading;
using Android.Views.InputMethods;
using Melralor.ir.Controller;

namespace Melralor.ir
{
 
    [Activity(Label = "جستجوی مناقصات", Theme = "@style/CustomActionBarTheme",ScreenOrientation =Android.Content.PM.ScreenOrientation.Portrait)]
    public class SearchMonaghesatActivity : Activity
    {
        /// <summary>
        /// Shown at the start of GetAllListForSearch, and dismissed on the UI thread by either
        /// branch of its load.
        /// </summary>
        private ProgressDialog progressDialog;
        private Spinner Category;
        private Spinner SubCategory;
        private Spinner Etebar;
        private Button BtnSearch;
        private Button AddToCatList;
        private EditText KeyWord;
        private TextView lblSelectedCountry;
        private ListView CatList;
        public FavCategoryModel FavCategoryModel { get; set; }
        /// <summary>
        /// Filled from the SelectCountry result. It is initialised in the constructor so the search
        /// and the picker start from an empty list.
        /// </summary>
        public List<CountryModel> SelectedCountry { get; set; }
        public CatAdapter CatAdapter { get; set; }
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        List<CountryModel> liCountry = new List<CountryModel>();
        /// <summary>
        /// Category spinner rows in adapter order. Positions reported by the spinner index directly
        /// into this list.
        /// </summary>
        List<CountryModel> liCategory = new List<CountryModel>();
        /// <summary>
        /// Subcategory spinner rows. Category_ItemSelected swaps this list and the spinner's
        /// adapter at the same time.
        /// </summary>
        List<CountryModel> liSubCategory = new List<CountryModel>();
        /// <summary>
        /// Ids of the rows last reported by the SubCategory and Category spinners.
        /// </summary>
        private int CurrentSubCatId;
        private int CurrentCatId;
        /// <summary>
        /// Collected search categories, shared by reference with CatAdapter.items and read by
        /// BtnSearch_Click.
        /// </summary>
        List<CatModel> liCat = new List<CatModel>();

        public SearchMonaghesatActivity()
        {
            SelectedCountry = new List<CountryModel>();
            FavCategoryModel = new FavCategoryModel();
        }


        protected override void OnCreate(Bundle bundle)
        {
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            // The layout has to be in place before the views below can be found.
            SetContentView(Resource.Layout.SearchMonaghesat);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            // The custom view must be set before the lookups on ActionBar.CustomView that follow.
            ActionBar.SetCustomView(Resource.Layout.customactionbar);

            // The logo and the app name both close the screen through RegisterActivity_Click.
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.appLogoCompany).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.appNameCompany).Click += RegisterActivity_Click;

            TextView appNameCompany = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.titleNameCompany);
            appNameCompany.Text = "جستجوی پیشرفته مناقصات";
            appNameCompany.SetTypeface(font, TypefaceStyle.Normal);


            TextView CtGory = FindViewById<TextView>(Resource.Id.CtGory);
            TextView SCtGory = FindViewById<TextView>(Resource.Id.SCtGory);
            TextView Eb = FindViewById<TextView>(Resource.Id.Eb);
            TextView Kw = FindViewById<TextView>(Resource.Id.Kw);
            TextView Cone = FindViewById<TextView>(Resource.Id.Cone);

            lblSelectedCountry = FindViewById<TextView>(Resource.Id.CountryList);
            Category = FindViewById<Spinner>(Resource.Id.CatList);
            SubCategory = FindViewById<Spinner>(Resource.Id.SubCatList);
            BtnSearch = FindViewById<Button>(Resource.Id.BtnSearch);
            Etebar = FindViewById<Spinner>(Resource.Id.ltEitbar);
            KeyWord = FindViewById<EditText>(Resource.Id.txtKeyWord);
            Button BtnSeletedCountry = FindViewById<Button>(Resource.Id.BtnSeletedCountry);
            AddToCatList = FindViewById<Button>(Resource.Id.BtnAddToCatList);
            CatList = FindViewById<ListView>(Resource.Id.lvCat);
            CatList.ChoiceMode = ChoiceMode.Single;

        

            AddToCatList.Click += AddToCatList_Click;

            CtGory.SetTypeface(font, TypefaceStyle.Normal);
            SCtGory.SetTypeface(font, TypefaceStyle.Normal);
            Eb.SetTypeface(font, TypefaceStyle.Normal);
            Kw.SetTypeface(font, TypefaceStyle.Normal);
            Cone.SetTypeface(font, TypefaceStyle.Normal);

            lblSelectedCountry.SetTypeface(font, TypefaceStyle.Normal);
            BtnSeletedCountry.SetTypeface(font, TypefaceStyle.Normal);
            AddToCatList.SetTypeface(font, TypefaceStyle.Normal);
            BtnSearch.SetTypeface(font, TypefaceStyle.Normal);
            KeyWord.SetTypeface(font, TypefaceStyle.Normal);


            // Ids 0 to 2 equal the positions, and the search sends the position as Etebar.
            Etebar.Adapter = new SingleRowAdapter(this, new List<CountryModel>()
            {
                new CountryModel() { id = 0, name = "همه", } ,
                new CountryModel() { id = 1, name = "مهلت دار", } ,
                new CountryModel() { id = 2, name = "مهلت گذشته", }
            });

            CatAdapter = new CatAdapter(this);

            // Attached before GetAllListForSearch, so the spinners are wired by the time their
            // adapters arrive.
            Category.ItemSelected += Category_ItemSelected;
            SubCategory.ItemSelected += SubCategory_ItemSelected;

            BtnSearch.Click += BtnSearch_Click;
            BtnSeletedCountry.Click += BtnSeletedCountry_Click;

            // Called last, once the views and handlers it uses exist.
            GetAllListForSearch();
        }

        /// <summary>
        /// Adds the category or subcategory currently chosen to liCat. A subcategory past position
        /// 0 takes precedence. A category counts only when the subcategory spinner is at 0 or at
        /// -1, the position reported with no adapter or no selection. For example, category at 4
        /// with subcategory at 0 adds CurrentCatId with sub false.
        /// </summary>
        private void AddToCatList_Click(object sender, EventArgs e)
        {
            string CatName = "";
            bool Sub = false;
            int SelectedCat = 0;
            if (Category.SelectedItemPosition > 0 && SubCategory.SelectedItemPosition <= 0)
            {
                SelectedCat = CurrentCatId;
            }
            else if (SubCategory.SelectedItemPosition > 0)
            {
                SelectedCat = CurrentSubCatId;
                Sub = true;
            }

            // Also reached when the chosen row carries id 0.
            if (SelectedCat == 0)
            {
                Toast.MakeText(this, "دسته ای انتخاب نشده است", ToastLength.Short).Show();
            }
            else
            {
                if (Sub == false)
                {
                    // The display name comes from the backing list at the spinner's current
                    // position.
                    CatName = liCategory[Category.SelectedItemPosition].name;
                }
                else
                {
                    CatName = liSubCategory[SubCategory.SelectedItemPosition].name;
                }
                // The duplicate check is by id within categories or within subcategories.
                if (liCat.Where(c => c.id == SelectedCat && c.sub == Sub).Count() <= 0)
                {
                    liCat.Add(new CatModel() { id = SelectedCat, name = CatName, sub = Sub });
                    CatAdapter.items = liCat;
                    // Setting the adapter again refreshes the ListView with the grown list.
                    CatList.Adapter = CatAdapter;
                }
            }

        }


        private void BtnSeletedCountry_Click(object sender, EventArgs e)
        {
            // Sends the country list and current picks to SelectCountry. OnActivityResult receives
            // the answer under request code 1000.
            StartActivityForResult(SelectCountry.CreateIntent(this, liCountry, SelectedCountry), 1000);
        }

        /// <summary>
        /// Closes this screen with the pull_in_left animation for both directions.
        /// </summary>
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.pull_in_left, Resource.Animation.pull_in_left);
        }

        /// <summary>
        /// Builds the extras for MonaghestatActivity. Ids are comma-joined with the final comma
        /// removed. For example, categories 5 and 9 give "5,9", a single subcategory 14 gives "14",
        /// and no entries give "". KeyWord goes through as typed, and Etebar as the selected
        /// position.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            var CatId = "";
            var SubCatId = "";
            var Country = "";

            foreach (var c in liCat.Where(c => c.sub == false))
            {
                CatId += c.id + ",";
            }

            // Guards Remove against an empty string, where Count() - 1 would be -1 and Remove
            // would throw.
            if (CatId.Count() > 0)
                CatId = CatId.Remove(CatId.Count() - 1);

            foreach (var c in liCat.Where(c => c.sub == true))
            {
                SubCatId += c.id + ",";
            }

            if (SubCatId.Count() > 0)
                SubCatId = SubCatId.Remove(SubCatId.Count() - 1);

            foreach (var c in SelectedCountry)
            {
                Country += c.id + ",";
            }

            if (Country.Count() > 0)
                Country = Country.Remove(Country.Count() - 1);


            // The spinners are used only when liCat is empty, and then both fallbacks may apply
            // together. If liCat holds only categories, the subcategory spinner is ignored.
            if (liCat.Count == 0 && Category.SelectedItemPosition > 0)
            {
                CatId = CurrentCatId.ToString();
            }

            if(liCat.Count == 0 && SubCategory.SelectedItemPosition > 0)
            {
                SubCatId = CurrentSubCatId.ToString();
            }


            var intent = new Intent(this, typeof(MonaghestatActivity));
            intent.PutExtra("CurrentCountry", Country);
            intent.PutExtra("CurrentSubCatId", SubCatId);
            intent.PutExtra("CurrentCatId", CatId);
            intent.PutExtra("KeyWord", KeyWord.Text);
            intent.PutExtra("Etebar", Etebar.SelectedItemPosition);
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.left_out);
        }

        private void Category_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Selecting a category reloads the subcategory spinner on a background thread. A failed
            // load empties it and shows a message.
            CurrentCatId = liCategory[e.Position].id;
            // The local copy keeps the id this thread was started for, so the UI callback can
            // compare it against the id selected at the time the reply arrives.
            int CatId = CurrentCatId;

            Thread thread = new Thread(delegate ()
            {
                try
                {

                    var list = MonaghesatController.SubCategoryList(CatId);


                    RunOnUiThread(() =>
                    {
                        // Only the list of the category still picked is shown, set with its adapter.
                        if (CatId != CurrentCatId)
                            return;
                        liSubCategory = list;
                        var adapter = new SingleRowAdapter(this, liSubCategory);
                        SubCategory.Adapter = adapter;
                    });
                }
                catch (Exception ex)
                {
                    RunOnUiThread(() =>
                    {
                        if (CatId != CurrentCatId)
                            return;
                        // Swapping in an empty list with an empty adapter stops SubCategory
                        // positions from pointing into the old category's rows.
                        liSubCategory = new List<CountryModel>();
                        SubCategory.Adapter = new SingleRowAdapter(this, liSubCategory);
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }

            });

            // Start the thread
            thread.Start();
        }

        private void SubCategory_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Indexes liSubCategory by position, relying on Category_ItemSelected to replace the
            // list and the SubCategory adapter together.
            CurrentSubCatId = liSubCategory[e.Position].id;
        }

        /// <summary>
        /// Loads the countries and then the categories off the UI thread while a progress dialog
        /// blocks the screen. The dialog is dismissed on the UI thread in both the success and the
        /// failure path.
        /// </summary>
        private void GetAllListForSearch()
        {

            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            Thread thread = new Thread(delegate ()
            {
                try
                {
                    // Written from the worker thread. If CountryList succeeds and CategoryList
                    // throws, liCountry is updated but the Category spinner stays without an
                    // adapter.
                    liCountry = ShareController.CountryList();
                    liCategory = MonaghesatController.CategoryList();


                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();

                        // Once this adapter is attached, categories can be chosen and
                        // Category_ItemSelected starts loading their subcategories.
                        var adapter = new SingleRowAdapter(this, liCategory);
                        Category.Adapter = adapter;

                    });
                }
                catch (Exception ex)
                {
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }

            });

            // Start the thread
            thread.Start();

        }

        /// <summary>
        /// Only an Ok result for request code 1000 replaces SelectedCountry. Other results leave
        /// the previous picks and label in place.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Ok && requestCode == 1000) {

                SelectedCountry = SelectCountry.GetIntent(data);
                // An empty result leaves the label empty.
                lblSelectedCountry.Text = "";
                // The Count check keeps Remove(Length - 2) from running on the empty label, where
                // it would throw.
                if (SelectedCountry.Count > 0)
                {
                    foreach (var c in SelectedCountry)
                    {
                        lblSelectedCountry.Text += c.name + "| ";
                    }

                    // Removes the trailing "| " separator, e.g. "A| B| " becomes "A| B".
                    lblSelectedCountry.Text = lblSelectedCountry.Text.Remove(lblSelectedCountry.Text.Length - 2);
                }
            }
        }
    }
}
