/*
 * Collects search filters and starts MozayedatActivity with them as string and int intent extras.
 * At start GetAllListForSearch loads the country and category lists on a worker thread. Choosing a
 * category then loads its subcategories the same way. The user can add categories or subcategories
 * to a list shown in CatList, pick countries through SelectCountry (request code 1000), and choose
 * one of three fixed options in Etebar. BtnSearch_Click joins the chosen ids into comma-separated
 * strings. liCategory and liSubCategory are shared between the spinner handlers, and their
 * positions must match the spinner positions.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Melralor.ir.Model;
using Android.Views;
using Melralor.ir.EClass;
using Melralor.ir.Controller;
using System.Linq;
using Android.Graphics;
using System.Threading.Tasks;

namespace Melralor.ir
{
    [Activity(Label = "جستجوی مزایدات", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class SearchMozayedeActivity : Activity
    {
        ProgressDialog progressDialog;
        Spinner Category;
        Spinner SubCategory;
        Spinner Etebar;
        Button BtnSearch;
        public FavCategoryModel FavCategoryModel { get; set; }
        Button AddToCatList;
        EditText KeyWord;
        public CatAdapter CatAdapter { get; set; }
        TextView lblSelectedCountry;
        ListView CatList;
        int CurrentCountry;
        /// <summary>
        /// Ids of the last entries reported by the two spinners; AddToCatList_Click and
        /// BtnSearch_Click read them.
        /// </summary>
        int CurrentSubCatId; int CurrentCatId;
        /// <summary>
        /// Countries chosen in SelectCountry. OnActivityResult replaces the list as a whole, and it
        /// is passed back in as the preselection each time the chooser opens.
        /// </summary>
        public List<CountryModel> SelectedCountry { get; set; }

        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

        /// <summary>
        /// Replaced by GetAllListForSearch on its worker thread; until then it is empty, so opening
        /// the chooser early shows no countries.
        /// </summary>
        List<CountryModel> liCountry = new List<CountryModel>();
        /// <summary>
        /// Positions in these two lists match spinner positions, which is how the ItemSelected
        /// handlers turn a position into an id.
        /// </summary>
        List<CountryModel> liCategory = new List<CountryModel>();
        List<CountryModel> liSubCategory = new List<CountryModel>();
        /// <summary>
        /// Categories and subcategories the user added. Each entry keeps a sub flag so
        /// BtnSearch_Click can split them into two id strings.
        /// </summary>
        List<CatModel> liCat = new List<CatModel>();

        /// <summary>
        /// Both properties are set before OnCreate, so the first trip to SelectCountry gets an
        /// empty preselection rather than null.
        /// </summary>
        public SearchMozayedeActivity()
        {
            this.SelectedCountry = new List<CountryModel>();
            this.FavCategoryModel = new FavCategoryModel();
        }

        protected override void OnCreate(Bundle bundle)
        {
            Typeface Font = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.MozayedeSearch);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            this.ActionBar.SetDisplayShowHomeEnabled(false);
            this.ActionBar.SetCustomView(Resource.Layout.AcionBarBack);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.backbtn).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.lbl_back).Click += RegisterActivity_Click;
            TextView lblTitle = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.lbl_title);
            lblTitle.Text = "جستجوی پیشرفته مزایدات";
            lblTitle.SetTypeface(Font, TypefaceStyle.Normal);

            TextView lbl_KeyWord = FindViewById<TextView>(Resource.Id.lbl_Username);
            TextView lblCategory = FindViewById<TextView>(Resource.Id.lbl_Pass);
            TextView lblSubCategory = FindViewById<TextView>(Resource.Id.lblSubCategory);
            TextView lblEtebar = FindViewById<TextView>(Resource.Id.lblEtebar);
            TextView lblSelectCountry = FindViewById<TextView>(Resource.Id.lblSelectCountry);
            this.lblSelectedCountry = FindViewById<TextView>(Resource.Id.lblSelectedCountry);
            this.Category = FindViewById<Spinner>(Resource.Id.Care_State);
            this.SubCategory = FindViewById<Spinner>(Resource.Id.state);
            this.BtnSearch = FindViewById<Button>(Resource.Id.btnSearch);
            this.Etebar = FindViewById<Spinner>(Resource.Id.CareArea);
            this.KeyWord = FindViewById<EditText>(Resource.Id.KeyWord);
            Button BtnSeletedCountry = FindViewById<Button>(Resource.Id.btnSelectdCountry);
            this.AddToCatList = FindViewById<Button>(Resource.Id.btnAddcat);
            this.CatList = FindViewById<ListView>(Resource.Id.Catlist);
            this.CatList.ChoiceMode = ChoiceMode.Single;
            AddToCatList.Click += new EventHandler(this.AddToCatList_Click);
            lbl_KeyWord.SetTypeface(Font, TypefaceStyle.Normal);
            lblCategory.SetTypeface(Font, TypefaceStyle.Normal);
            lblSubCategory.SetTypeface(Font, TypefaceStyle.Normal);
            lblEtebar.SetTypeface(Font, TypefaceStyle.Normal);
            lblSelectedCountry.SetTypeface(Font, TypefaceStyle.Normal);
            lblSelectCountry.SetTypeface(Font, TypefaceStyle.Normal);
            BtnSeletedCountry.SetTypeface(Font, TypefaceStyle.Normal);
            AddToCatList.SetTypeface(Font, TypefaceStyle.Normal);
            BtnSearch.SetTypeface(Font, TypefaceStyle.Normal);
            KeyWord.SetTypeface(Font, TypefaceStyle.Normal);
            // The three fixed entries have ids 0, 1 and 2 in list order, so the selected position
            // that BtnSearch_Click sends as Etebar equals the chosen entry's id.
            Etebar.Adapter = new SingleRowAdapter(this, new List<CountryModel>() { new CountryModel() { id = 0, name = "همه" }, new CountryModel() { id = 1, name = "مهلت دار" }, new CountryModel() { id = 2, name = "مهلت گذشته" } });


            // One CatAdapter serves the whole activity. AddToCatList_Click points its items at
            // liCat and reattaches it after each addition.
            this.CatAdapter = new CatAdapter(this);

            Category.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(this.Category_ItemSelected);
            SubCategory.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(this.SubCategory_ItemSelected);
            BtnSearch.Click += new EventHandler(this.BtnSearch_Click);
            BtnSeletedCountry.Click += new EventHandler(this.BtnSeletedCountry_Click);
            // The initial load starts after every handler is wired, so any selection the category
            // spinner reports once its adapter arrives is already handled.
            GetAllListForSearch();
        }



        /// <summary>
        /// Adds the current spinner choice to the category list shown below. A subcategory wins
        /// whenever one is picked; the parent category is used only when the subcategory spinner is
        /// at position 0 or empty. Position 0 is treated as "nothing chosen", so a zero id is rejected with
        /// a toast.
        /// </summary>
        void AddToCatList_Click(object sender, EventArgs e)
        {
            string CatName = "";
            Boolean Sub = false;
            int SelectedCat = 0;
            // For example, a category at position 2 with the subcategory at position 0 adds
            // CurrentCatId with sub false. Any subcategory position above 0 adds CurrentSubCatId
            // with sub true, whatever the category is.
            if (this.Category.SelectedItemPosition > 0 && this.SubCategory.SelectedItemPosition <= 0) { SelectedCat = CurrentCatId; }
            else if (this.SubCategory.SelectedItemPosition > 0) { SelectedCat = CurrentSubCatId; Sub = true; }

            if (SelectedCat == 0) { Toast.MakeText(this, "دسته ای انتخاب نشده است", ToastLength.Short).Show(); return; }
            // The name is read from the list the spinner was filled from, at the spinner's current
            // position.
            if (Sub == false) { CatName = liCategory[this.Category.SelectedItemPosition].name; } else { CatName = liSubCategory[this.SubCategory.SelectedItemPosition].name; }
            // Duplicates are ignored by id and sub flag, so picking the same entry twice leaves one row.
            if (liCat.Where(c => c.id == SelectedCat && c.sub == Sub).Count() <= 0)
            {
                liCat.Add(new CatModel() { id = SelectedCat, name = CatName, sub = Sub });
                // The same list instance is reassigned and the adapter set again so the ListView
                // shows the new row.
                CatAdapter.items = liCat;
                this.CatList.Adapter = CatAdapter;
            }
        }
        void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.EnterUp, Resource.Animation.ExitUp);
        }

        protected void BtnSeletedCountry_Click(object sender, EventArgs e)
        {
            // Request code 1000 is the value OnActivityResult checks. The full country list and
            // the current selection travel through SelectCountry.CreateIntent.
            StartActivityForResult(SelectCountry.CreateIntent(this, liCountry, this.SelectedCountry), 1000);
        }

        /// <summary>
        /// Each id list is joined with commas and the trailing comma is cut, so categories 3 and 7
        /// become "3,7" and an empty list stays an empty string.
        /// </summary>
        void BtnSearch_Click(object sender, EventArgs e)
        {

            string catIds = "";
            string subCatIds = "";

            string Countries = "";
            foreach (var item in liCat.Where(c => c.sub == false))
            {
                catIds += item.id + ",";
            }
            if (catIds.Count() > 0)
            {
                catIds = catIds.Remove(catIds.Length - 1);
            }
            foreach (var item in liCat.Where(c => c.sub == true))
            {
                subCatIds += item.id + ",";
            }

            if (subCatIds.Count() > 0)
            {
                subCatIds = subCatIds.Remove(subCatIds.Length - 1);
            }
            foreach (CountryModel country in this.SelectedCountry)
            {
                Countries += country.id + ",";
            }

            if (Countries.Count() > 0)
            {
                Countries = Countries.Remove(Countries.Length - 1);
            }

            // The spinners act as a fallback only while liCat is empty. With no added rows, a
            // category above position 0 is sent as the single category id and a subcategory above
            // position 0 as the single subcategory id, and both can be sent together. Once any row
            // is added, the spinners are ignored.
            if (liCat.Count == 0 && this.Category.SelectedItemPosition > 0) { catIds = this.CurrentCatId.ToString(); }
            if (liCat.Count == 0 && this.SubCategory.SelectedItemPosition > 0) { subCatIds = this.CurrentSubCatId.ToString(); }
            var intent = new Intent(this, typeof(MozayedatActivity));
            intent.PutExtra("CurrentCountry", Countries);
            intent.PutExtra("CurrentSubCatId", subCatIds);
            intent.PutExtra("CurrentCatId", catIds);
            intent.PutExtra("KeyWord", KeyWord.Text);
            intent.PutExtra("Etebar", this.Etebar.SelectedItemPosition);
            StartActivity(intent);
            // The results screen starts without this activity finishing, so going back returns to
            // these filters.
            OverridePendingTransition(Resource.Animation.EnterDown, Resource.Animation.ExitDown);
        }
        void Category_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Each selection starts a new thread. If selections come quickly, an earlier load can
            // finish last; its subcategory list is then dropped.
            CurrentCatId = liCategory[e.Position].id;
            // The id is copied into a local so the worker and its callbacks compare against the
            // value at start, while CurrentCatId keeps moving with newer selections.
            int CatId = CurrentCatId;
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    // liSubCategory is replaced on the UI thread together with the adapter, so
                    // SubCategory_ItemSelected indexes the list its positions come from.
                    var list = MozayedeController.SubCategoryList(CatId);
                    RunOnUiThread(() =>
                    {
                        if (CatId != CurrentCatId) return;
                        liSubCategory = list;
                        var adapter = new SingleRowAdapter(this, liSubCategory);
                        this.SubCategory.Adapter = adapter;
                    });
                }
                catch (Exception)
                {
                    RunOnUiThread(() =>
                    {
                        // A failure for an outdated selection is dropped too. For the current
                        // selection, the subcategory spinner is emptied so its positions still
                        // match liSubCategory.
                        if (CatId != CurrentCatId) return;
                        liSubCategory = new List<CountryModel>();
                        this.SubCategory.Adapter = new SingleRowAdapter(this, liSubCategory);
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }
        void SubCategory_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

            // Position 0 is recorded like any other. AddToCatList_Click and BtnSearch_Click look
            // at the spinner position, not this id, to decide whether a subcategory was chosen.
            CurrentSubCatId = liSubCategory[e.Position].id;
        }

        /// <summary>
        /// Loads countries and then categories on one worker thread. If either call throws, a
        /// failure toast is shown and the category spinner gets no adapter. liCountry is assigned
        /// before the category call, so a failure there can still leave the country list filled.
        /// </summary>
        void GetAllListForSearch()
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    liCountry = ShareController.CountryList();
                    liCategory = MozayedeController.CategoryList();
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        var adapter = new SingleRowAdapter(this, liCategory);
                        this.Category.Adapter = adapter;
                    });
                }
                catch (Exception)
                {
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }
        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only Result.Ok from the country chooser (code 1000) is taken; leaving the chooser
            // without choosing keeps the previous selection.
            if (resultCode == Result.Ok && requestCode == 1000)
            {
                this.SelectedCountry = SelectCountry.GetIntent(data);
                // The label is rebuilt from scratch, and an empty selection leaves it blank.
                this.lblSelectedCountry.Text = "";
                if (this.SelectedCountry.Count > 0)
                {
                    foreach (var item in this.SelectedCountry)
                    {
                        lblSelectedCountry.Text += item.name + " |";
                    }
                    // Removes the last "|". For the names A and B the label reads "A |B ".
                    lblSelectedCountry.Text = lblSelectedCountry.Text.Remove(lblSelectedCountry.Text.Length - 1);
                }

            }
        }
    }
}
