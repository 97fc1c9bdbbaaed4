/*
 * Shows the user's favourite categories for one MType in a list and lets them open a search for
 * any of them or add more. OnCreate reads the type from the extra written by CreateIntent, sets up
 * the custom action bar and the add button, then calls LoadData last. LoadData fetches the entries
 * on a worker thread and, on the UI thread, gives the same list to both FavCat and
 * ReshteFavAdapter, attaching the adapter only then. The add button passes FavCat on to
 * SearchByReshte_Activity, so it sees whatever LoadData last stored.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Melralor.ir.Model;
using Melralor.ir.Adapters;

namespace Melralor.ir.Activites
{
    [Activity(Label = "FavReshte_Activity", Theme = "@style/CustomActionBarTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FavReshte_Activity : Activity
    {

          /// <summary>
          /// Set once in OnCreate; it picks the data source in LoadData and the target activity in
          /// FavList_ItemClick.
          /// </summary>
          public MType _Type { get; set; }

        /// <summary>
        /// Intent extra key; CreateIntent writes it and OnCreate reads it, so both must use this
        /// same constant.
        /// </summary>
        const string __Type = "Type";

        ListView FavList;
        Button BtnAdd;
        
        public FavCategoryModel FavCategoryModel { get; set; }
        public ReshteFavAdapter ReshteFavAdapter { get; set; }


        /// <summary>
        /// Empty until LoadData finishes; a tap on the add button before that passes this empty
        /// list.
        /// </summary>
        List<FavCategoryTemp> FavCat = new List<FavCategoryTemp>();

        public FavReshte_Activity()
        {
            // The model exists from construction, so the worker thread started by LoadData can use
            // it without waiting on OnCreate.
            FavCategoryModel = new FavCategoryModel();
        }

        public static Intent CreateIntent(Context c, MType type)
        {
            Intent intent = new Intent(c, typeof(FavReshte_Activity));

            // Box.Save's result is stored as the extra and read back in OnCreate with GetIntExtra,
            // so it has to fit an int extra.
            intent.PutExtra(__Type, Box.Save(type));

            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var typeFace = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FavReshte);


            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.ActionBar);


            var RegisterlogoButton = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imgbtnLogo);
            var txtReg = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.imgbtnReg);
            var txtactivating_edit = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.txtactivating);


            RegisterlogoButton.Click += RegisterActivity_Click;
            txtReg.Click += RegisterActivity_Click;


            txtactivating_edit.Text = "رشته های مورد علاقه";

            txtactivating_edit.SetTypeface(typeFace, TypefaceStyle.Normal);



            // If the extra is missing, GetIntExtra yields 0 and that 0 is what Box.Load receives.
            _Type = Box.Load<MType>(Intent.GetIntExtra(__Type,0));

            // The adapter starts with no items; FavList gets it only in LoadData, after items is
            // assigned, because Count reads items directly.
            ReshteFavAdapter = new ReshteFavAdapter(this,_Type);


            FavList = FindViewById<ListView>(Resource.Id.favlist);



            BtnAdd = FindViewById<Button>(Resource.Id.btnadd);


            BtnAdd.SetTypeface(typeFace, TypefaceStyle.Normal);


            BtnAdd.Text = "جهت افزودن به رشته های مورد علاقه خود اینجا کلیک کنید";



            BtnAdd.Click += BtnAdd_Click;

            // This handler builds the same kind of search intent as the adapter's row click.
            FavList.ItemClick += FavList_ItemClick;


            // Called after FavList and ReshteFavAdapter exist, since its UI-thread callback uses
            // both.
            LoadData();

        }


        

        

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            StartActivity(SearchByReshte_Activity.CreateIntent(this, _Type,FavCat));
        }


        private void RegisterActivity_Click(object sender, EventArgs e)
        {

            StartActivity(JanebiActivity.CreateIntent(this, _Type));

            // The slide animation plays on top of opening JanebiActivity; this activity stays on
            // the back stack.
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);

        }

     

        private void FavList_ItemClick(object sender, ListView.ItemClickEventArgs e)
        {
            // Position indexes the adapter's items directly, so it relies on the adapter currently
            // attached being ReshteFavAdapter.
            var item = this.ReshteFavAdapter.items[e.Position];

            Intent searchintent = new Intent();

            switch (_Type)
            {
                case MType.monaghese:
                    searchintent = new Intent(this, typeof(MonaghestatActivity));
                    break;
                case MType.mozayede:
                    searchintent = new Intent(this, typeof(MozayedatActivity));
                    break;
                case MType.estelam:
                    searchintent = new Intent(this, typeof(EstelamActivity));
                    break;
            }
       

            // Exactly one of the two id extras carries the value; for example, IsSub true with
            // CatId 12 sends CurrentSubCatId "12" and CurrentCatId "".
            searchintent.PutExtra("CurrentCountry", "");
            searchintent.PutExtra("CurrentSubCatId", item.Fav.IsSub ? item.Fav.CatId.ToString() : "");
            searchintent.PutExtra("CurrentCatId", !item.Fav.IsSub ? item.Fav.CatId.ToString() : "");
            searchintent.PutExtra("KeyWord","");
            searchintent.PutExtra("Etebar", 0);

            StartActivity(searchintent);
        }

        private void LoadData()
        {

            // The dialog is shown on the UI thread before the worker starts and is dismissed in
            // both the success and the failure callback.
            var progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();


            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                try
                {

                    List<FavCategory> Cat;

                    List<FavCategoryTemp> CatTemp;

                    UserModel model = new UserModel();

                    // Without a stored user or without a token, entries come from GetAll with
                    // counts added by GetCount; otherwise GetFav returns them in one call.
                    if (model.Get() == null || string.IsNullOrEmpty(Controller.ShareController.Token))
                    {
                        Cat = FavCategoryModel.GetAll(_Type);

                        CatTemp = FavCategoryModel.GetCount(Cat, _Type);
                    }
                    else
                    {
                        CatTemp = FavCategoryModel.GetFav(_Type);
                    }

                    RunOnUiThread(() =>
                    {

                        // FavCat and the adapter's items end up as the same list object, so
                        // removals made by the adapter also show in FavCat.
                        FavCat = CatTemp;


                        ReshteFavAdapter.items = CatTemp;

                        FavList.Adapter = ReshteFavAdapter;

                        progressDialog.Dismiss();

                    });
                }
                catch (Exception)
                {
                    // Any exception in the fetch closes the dialog and shows a toast; the list and
                    // FavCat keep what they had before.
                    RunOnUiThread(() =>
                    {

                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                    });
                }
            })).Start();
            
        }
        }
}
