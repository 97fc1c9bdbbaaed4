/*
 * Shows three images fetched from the server. OnCreate sets up the custom action bar and the three
 * ImageViews, then GetImage shows a progress dialog and, on a background thread, gets the
 * NerkhModel list from NerkhController and downloads the images at the URLs of its first three
 * entries. The bitmaps are set on pictala, picarz and picnaft on the UI thread. An empty list or
 * any exception during the fetch ends with a failure toast, and the dialog is dismissed either
 * way.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Melralor.ir.Model;
using Android.Graphics;
using System.Threading;

namespace Melralor.ir
{
    [Activity(Label = "نرخ", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme" )]
    public class NerkhActivity : Activity
    {
        ImageView pictala;
        ImageView picarz;
        ImageView picnaft;
        private ProgressDialog progressDialog;
        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        protected override void OnCreate(Bundle bundle)
        {
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Nerkh);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);

            ActionBar.SetCustomView(Resource.Layout.CustomActionbar);

            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView1).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1).Click += RegisterActivity_Click;


            var Title = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView2);
            Title.Text = "نرخ بازار";
            Title.SetTypeface(font, TypefaceStyle.Normal);



            pictala = FindViewById<ImageView>(Resource.Id.picTala);
            picarz = FindViewById<ImageView>(Resource.Id.picArz);
            picnaft = FindViewById<ImageView>(Resource.Id.picNaft);

            GetImage();
        }

        /// <summary>
        /// Closes the screen with a fade animation, from either the action bar image or its text.
        /// </summary>
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.hold);
        }
        private void GetImage()
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            // These locals are written by the worker thread and read again in the UI callback, so
            // the bitmaps pass between threads through them.
            List<NerkhModel> serverdata = new List<NerkhModel>();
            Bitmap tala = null;
            Bitmap arz = null;
            Bitmap naft = null;
            new Thread(new ThreadStart(delegate
            {
                try
                {
                    serverdata = NerkhController.Get();
                    // A non-empty list must hold at least three entries, used in order for tala,
                    // arz and naft; with one or two entries the index throws, and a null list
                    // throws on Count, both ending in the catch's toast.
                    if (serverdata.Count > 0)
                    {
                        tala = Controller.ShareController.GetImageBitmapFromUrl(serverdata[0].url);
                        arz = Controller.ShareController.GetImageBitmapFromUrl(serverdata[1].url);
                        naft = Controller.ShareController.GetImageBitmapFromUrl(serverdata[2].url);
                    }


                    // The bitmaps were already downloaded on the worker thread; only assigning
                    // them to the views happens here.
                    RunOnUiThread(() =>
                    {

                        if (serverdata.Count > 0)
                        {

                            pictala.SetImageBitmap(tala);
                            picarz.SetImageBitmap(arz);
                            picnaft.SetImageBitmap(naft);
                        }
                        else
                            Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Long).Show();


                        progressDialog.Dismiss();
                    });

                }
                catch (Exception)
                {
                    // Also reached when any single image download throws, in which case none of
                    // the three images is shown.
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
