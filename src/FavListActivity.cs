/*
 * Lists the favorites stored for one listing type, chosen by the type intent extra, and opens the
 * detail screen for a tapped favorite. loadfavList reads the favorites through FavModel on a
 * worker thread behind a progress dialog. It then binds a FavAdapter and the click handler on the
 * UI thread. lifav is written by the worker and read by the click handler, which relies on it
 * matching the list rows.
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
using Melralor.ir.EClass;
using Melralor.ir.Model;

namespace Melralor.ir
{
    [Activity(Label = "مناقصات مورد علاقه", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class FavListActivity : Activity
    {
        ProgressDialog progressDialog;
        ListView favlist;
        TextView aTitle;
        /// <summary>
        /// Starts empty and is replaced by the loaded list, and positions in the ListView index
        /// into it.
        /// </summary>
        List<Fav> lifav = new List<Fav>();
        readonly TaskScheduler uiScheduler =
                TaskScheduler.FromCurrentSynchronizationContext();
        protected override void OnCreate(Bundle bundle)
        {
            var myfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FavView);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.CustomActionBarView);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnBack).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack).Click += RegisterActivity_Click;
            // The title starts with the first label and is changed in loadfavList once the type is
            // known.
            aTitle = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.ActionBarText);
            aTitle.Text = "مناقصات مورد علاقه";
            aTitle.SetTypeface(myfont, TypefaceStyle.Normal);

            favlist = FindViewById<ListView>(Resource.Id.monlist);
            loadfavList();
        }

        void loadfavList()
        {
            // Without a type extra nothing is loaded and the list stays empty, and a non-numeric
            // type makes int.Parse throw.
            if (!String.IsNullOrEmpty(Intent.GetStringExtra("type")))
            {
                var type = (MType)int.Parse(Intent.GetStringExtra("type"));
                // monaghese and mozayede get their own titles, and every other type falls through
                // to the last one.
                aTitle.Text = (type == MType.monaghese ? "مناقصات مورد علاقه" : (type == MType.mozayede ? "مزایدات مورد علاقه" : "استعلام های مورد علاقه"));
                FavModel favModel = new FavModel();


                progressDialog = new ProgressDialog(this);
                progressDialog.Indeterminate = true;
                progressDialog.SetMessage("منتظر بمانید...");
                progressDialog.Show();

                new System.Threading.Thread(() =>
                {
                    try
                    {
                        // lifav is assigned on the worker thread before the UI callback is posted,
                        // so the adapter below and later clicks see the new list.
                        lifav = favModel.GetAll(type);
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                            var adapter = new FavAdapter(this, lifav);
                            favlist.Adapter = adapter;
                            // The click handler is attached only after the data arrives, so taps
                            // made before that do nothing. loadfavList runs once per OnCreate, so
                            // the handler is added once.
                            favlist.ItemClick += Favlist_ItemClick;
                        });
                    }
                    catch (Exception)
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                            Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        });
                    }
                }).Start();
            }
        }

        void Favlist_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The extra is parsed again here, and it is present because the handler is attached
            // only after loadfavList found it.
            var type = (MType)int.Parse(Intent.GetStringExtra("type"));
            var item = lifav[e.Position];
            var MonaghesatDetailIntent = new Intent(this, typeof(MonagheseDetailActivity));
            // fav is always 1 because every row here is a favorite, and the id is sent as a
            // string.
            MonaghesatDetailIntent.PutExtra("fav", 1);
            MonaghesatDetailIntent.PutExtra("id", item.id_melralor.ToString());
            MonaghesatDetailIntent.PutExtra("type", (int)type);
            StartActivity(MonaghesatDetailIntent);
        }

        void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
        }
    }
}
