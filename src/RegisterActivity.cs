/*
 * Runs the first registration step: it collects a name, a mobile number and a company name, checks
 * the first two, and sends all three to the web service's UserRegisterStep1 on a background
 * thread. A reply whose first slot is "2" opens PackageActivity with the returned id; any other
 * reply shows the server's message in an alert. While the request runs, the register button is
 * hidden and a progress dialog is shown, and both are restored on success and on failure.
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
using System.Threading;
using Android.Graphics;
using Newtonsoft.Json;

namespace Melralor.ir
{
    [Activity(Label = "ثبت نام سریع", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class RegisterActivity : Activity
    {
        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

        private EditText TxtTell;
        private EditText TxtName;
        private EditText TxtCompany;
        private Button BtnRegister;
        private ProgressDialog progressDialog;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            SetContentView(Resource.Layout.RegisterFast);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);

            ActionBar.SetCustomView(Resource.Layout.CustomActionbar);

            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView1).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1).Click += RegisterActivity_Click;


            var Title = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView2);
            Title.Text = "ثبت نام سریع";
            Title.SetTypeface(font, TypefaceStyle.Normal);

            var Lable1 = FindViewById<TextView>(Resource.Id.lables1);
            var Lable2 = FindViewById<TextView>(Resource.Id.lables2);
            var Lable3 = FindViewById<TextView>(Resource.Id.lables3);
            TxtTell = FindViewById<EditText>(Resource.Id.Tel);
            TxtName = FindViewById<EditText>(Resource.Id.NamePelrson);
            TxtCompany = FindViewById<EditText>(Resource.Id.NameCompany);
            BtnRegister = FindViewById<Button>(Resource.Id.btnRegister);

            Lable1.SetTypeface(font, TypefaceStyle.Normal);
            Lable2.SetTypeface(font, TypefaceStyle.Normal);
            Lable3.SetTypeface(font, TypefaceStyle.Normal);
            BtnRegister.SetTypeface(font, TypefaceStyle.Normal);

            TxtTell.SetTypeface(font, TypefaceStyle.Normal);
            TxtName.SetTypeface(font, TypefaceStyle.Normal);
            TxtCompany.SetTypeface(font, TypefaceStyle.Normal);

            BtnRegister.Click += Btnregister_Click;
        }

        /// <summary>
        /// Register runs only when ValidForm passes; ValidForm itself shows the field errors.
        /// </summary>
        private void Btnregister_Click(object sender, EventArgs e)
        {
            if (ValidForm())
            {
                Register();
            }
        }
        /// <summary>
        /// Checks every field rather than stopping at the first error, so all problems are flagged
        /// in one pass; the phone is checked after the name, so it takes focus when both fail. The
        /// company field is not checked.
        /// </summary>
        private bool ValidForm()
        {
            bool result = true;
            if (String.IsNullOrEmpty(TxtName.Text))
            {
                TxtName.RequestFocus();
                TxtName.SetError("نام تکمیل کننده را وارد نمایید", null);
                result = false;
            }
            long n;
            // The phone must parse as a long and have exactly 11 characters: 12345678901 passes, a
            // 10-digit number gets the length error, and an empty or lettered field fails the
            // parse and gets the numeric error.
            bool isNumeric = long.TryParse(TxtTell.Text, out n);
            if (isNumeric)
            {
                if (TxtTell.Text.Length == 11)
                {

                    if (String.IsNullOrEmpty(TxtTell.Text))
                    {
                        TxtTell.RequestFocus();
                        TxtTell.SetError("شماره همراه را وارد نمایید", null);
                        result = false;
                    }
                }
                else
                {
                    TxtTell.RequestFocus();
                    TxtTell.SetError("شماره همراه باید 11 رقم باشد", null);
                    result = false;
                }
            }
            else
            {
                TxtTell.RequestFocus();
                TxtTell.SetError("شماره همراه باید عدد باشد", null);
                result = false;
            }

            return result;
        }


        private void handllerNotingButton(object sender, DialogClickEventArgs e)
        {

        }
        /// <summary>
        /// Field values are read here on the UI thread, before the worker starts, because the views
        /// must not be touched from that thread.
        /// </summary>
        private void Register()
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();
            string name = TxtName.Text;
            string mobile = TxtTell.Text;
            string company = TxtCompany.Text;
            // Hiding the button stops another tap from sending a second request while this one
            // runs.
            BtnRegister.Visibility = ViewStates.Invisible;
            new Thread(new ThreadStart(delegate
            {
                try
                {
                    ir.melralor.www.TenderAppMobileServiceService service = new ir.melralor.www.TenderAppMobileServiceService();

                    // Arguments go in the order company, name, mobile; the reply is a JSON string
                    // array read by slot.
                    string reply = service.UserRegisterStep1(company, name, mobile);
                    List<string> result = JsonConvert.DeserializeObject<List<string>>(reply);
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        BtnRegister.Visibility = ViewStates.Visible;
                        // The second slot holds the new user id on success, which PackageActivity
                        // needs for step 2, and the server's message otherwise.
                        if (result[0] == "2")
                        {
                            var intent = new Intent(this, typeof(PackageActivity));
                            intent.PutExtra("Id", result[1]);
                            this.StartActivity(intent);
                        }
                        else
                        {
                            new AlertDialog.Builder(this).SetTitle("پیام سیستم").SetMessage(result[1]).SetPositiveButton("بستن", handllerNotingButton).Show();
                        }
                    });
                }
                catch (Exception)
                {
                    // Covers a network failure or a reply that is not a JSON string array; the
                    // button is shown again so the user can retry.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        BtnRegister.Visibility = ViewStates.Visible;
                    });
                }
            })).Start();
        }
        /// <summary>
        /// Closes the screen with a fade animation, from either the action bar image or its text.
        /// </summary>
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.hold);
        }
    }
}
