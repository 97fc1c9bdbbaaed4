/*
 * Lets a user who finished the first registration step pick a package and continue to payment.
 * OnCreate reads the user id from the Intent's Id extra and calls Data, which loads the package
 * list from ShareController on a background thread and binds it through PackageAdapter to a
 * single-choice ListView. When the button is pressed with a row checked, PackageActivity_Click
 * sends the user id and that package's id to the web service's UserRegisterStep2 and, on success,
 * opens PeymentActivity with the returned URL. Each network call shows its own progress dialog and
 * reports failure with a toast or an alert.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Melralor.ir.Model;
using Android.Graphics;
using System.Threading;
using Newtonsoft.Json;

namespace Melralor.ir
{
    [Activity(Label = "انتخاب بسته", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]

    public class PackageActivity : Activity
    {
        /// <summary>
        /// Replaced by the server list in Data; the checked row position indexes into it, so it
        /// must stay the list the adapter was built from.
        /// </summary>
        private List<MyPackage> _Data = new List<MyPackage>();
        private ListView li;
        /// <summary>
        /// Set from the Id extra that RegisterActivity passes after step 1; null if the extra is
        /// missing.
        /// </summary>
        private string userId = "";

        protected override void OnCreate(Bundle bundle)
        {
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Package);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);

            ActionBar.SetCustomView(Resource.Layout.CustomActionbar);

            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView1).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1).Click += RegisterActivity_Click;


            var Title = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView2);
            Title.Text = "انتخاب بسته";
            Title.SetTypeface(font, TypefaceStyle.Normal);

            li = FindViewById<ListView>(Resource.Id.lipacket);

            // The button uses the btnLogin id from the layout but submits the chosen package.
            var btnPacket = FindViewById<Button>(Resource.Id.btnLogin);
            btnPacket.Click += PackageActivity_Click;
            // Single choice makes CheckedItemPosition report the one selected row, or -1 when none
            // is selected.
            li.ChoiceMode = ChoiceMode.Single;



            userId = this.Intent.GetStringExtra("Id");
            Data();
        }

        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.hold);
        }
        /// <summary>
        /// Empty handler for the alert's close button; pressing it just dismisses the dialog.
        /// </summary>
        private void handllerNotingButton(object sender, DialogClickEventArgs e)
        {

        }

        private void PackageActivity_Click(object sender, EventArgs e)
        {
            // Without a checked row the click does nothing: no message and no request.
            if (li.CheckedItemPosition != -1)
            {
                // Read on the UI thread before the worker starts, so the request uses the package
                // checked at the moment of the click.
                string packageId = _Data[li.CheckedItemPosition].id;
                ProgressDialog progressDialog = new ProgressDialog(this);
                progressDialog.Indeterminate = true;
                progressDialog.SetMessage("منتظر بمانید...");
                progressDialog.Show();

                new Thread(new ThreadStart(delegate
                {
                    try
                    {

                        ir.melralor.www.TenderAppMobileServiceService service = new ir.melralor.www.TenderAppMobileServiceService();

                        // userId is the user id returned by registration step 1. The reply is a
                        // JSON string array in which "2" in the first slot means success, and the
                        // second slot then holds the payment URL.
                        string reply = service.UserRegisterStep2(userId, packageId);
                        List<string> result = JsonConvert.DeserializeObject<List<string>>(reply);
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                            // Any other first slot gets a generic failure alert; unlike
                            // RegisterActivity, the server's second slot is not shown.
                            if (result[0] == "2")
                            {
                                var intent = new Intent(this, typeof(PeymentActivity));
                                intent.PutExtra("Url", result[1]);
                                this.StartActivity(intent);
                            }
                            else
                            {
                                new AlertDialog.Builder(this).SetTitle("پیام سیستم").SetMessage("عملیات با شکست مواجه شد").SetPositiveButton("بستن", handllerNotingButton).Show();
                            }
                        });
                    }
                    catch (Exception)
                    {
                        // Covers a failed service call or a reply that is not a JSON string array.
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                            Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        });
                    }
                })).Start();
            }
        }
        /// <summary>
        /// Fetches the package list once per OnCreate; on failure the list stays empty and only a
        /// toast is shown, so the button then does nothing.
        /// </summary>
        private void Data()
        {
            ProgressDialog progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();


            new Thread(new ThreadStart(delegate
            {
                try
                {
                    _Data = ShareController.PackageList();
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        // Built from the same _Data list that PackageActivity_Click indexes,
                        // keeping row positions aligned with package ids.
                        PackageAdapter adapter = new PackageAdapter(this, _Data);
                        li.Adapter = adapter;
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
            })).Start();
        }
    }
}
