/*
 * Contact screen with a message form (name, phone, message), a tap-to-dial entry and a link that
 * opens a web page, under the shared custom action bar. Sending checks the three fields on the UI
 * thread and reads the stored user. It then calls the model's Email method on a worker thread
 * while a progress dialog is shown. Dismissing the dialog and showing the result are posted back
 * with RunOnUiThread. The EditText fields are kept as members because the send handler reads them
 * after OnCreate has returned.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Melralor.ir.Model;

namespace Melralor.ir
{
    [Activity(Label = "تماس با ما", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class ContactActivity : Activity
    {
        /// <summary>
        /// Form fields assigned in OnCreate and read by btnsendmessage_Click.
        /// </summary>
        EditText Name;
        EditText Tell;
        EditText Message;
        protected override void OnCreate(Bundle bundle)
        {
            var myfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.ContactView);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.CustomActionBarView);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnBack).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack).Click += RegisterActivity_Click;
            var ActionBarText = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.ActionBarText);
            ActionBarText.Text = "تماس با ما";
            ActionBarText.SetTypeface(myfont, TypefaceStyle.Normal);

            var txtContactInfo = FindViewById<TextView>(Resource.Id.txtContactInfo);
            var txtMessage1 = FindViewById<TextView>(Resource.Id.txtMessage1);
            var txtMessage2 = FindViewById<TextView>(Resource.Id.txtMessage2);
            var txtMessage3 = FindViewById<TextView>(Resource.Id.txtMessage3);
            var btnsendmessage = FindViewById<Button>(Resource.Id.btnsendmessage);
            var TvTellBox = FindViewById<TextView>(Resource.Id.TvTellBox);
            var TvTelegram = FindViewById<TextView>(Resource.Id.TvTelegram);
            Name = FindViewById<EditText>(Resource.Id.txtName);
            Tell = FindViewById<EditText>(Resource.Id.txtTell);
            Message = FindViewById<EditText>(Resource.Id.txtMessage);

            // Only the labels, the button and the two text views get the asset font, and the three
            // input fields keep their default typeface.
            txtContactInfo.SetTypeface(myfont, TypefaceStyle.Normal);
            txtMessage1.SetTypeface(myfont, TypefaceStyle.Normal);
            txtMessage2.SetTypeface(myfont, TypefaceStyle.Normal);
            txtMessage3.SetTypeface(myfont, TypefaceStyle.Normal);
            btnsendmessage.SetTypeface(myfont, TypefaceStyle.Normal);
            TvTellBox.SetTypeface(myfont, TypefaceStyle.Normal);
            TvTelegram.SetTypeface(myfont, TypefaceStyle.Normal);

            var tvtell = FindViewById<TextView>(Resource.Id.TvTell);
            tvtell.Click += Tell_Click;

            // The contact info text, not the TvTelegram view, carries the click that opens the web
            // link.
            txtContactInfo.Click += Telegram_Click;

            btnsendmessage.Click += btnsendmessage_Click;
            Name.RequestFocus();

            //close Kyborad on activty start
            View view = CurrentFocus;
            // CurrentFocus can be null when no view holds focus, and then there is no window token
            // to hide the keyboard from.
            if (view != null)
            {
                var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
                inputManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            }


        }

        void btnsendmessage_Click(object sender, EventArgs e)
        {
            // Comparing with "" catches only empty fields, so input made of spaces alone passes
            // this check.
            if (Name.Text == "" || Tell.Text == "" || Message.Text == "")
            {
                Toast.MakeText(this, "فیلدهای مورد نیاز را تکمیل فرمایید", ToastLength.Long).Show();
                return;
            }
            UserModel userModel = new UserModel();
            // Get may return null, and in that case an empty user name is sent with the message
            // below.
            User user = userModel.Get();


            var progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            var resMessage = "";
            // The field texts are copied into locals on the UI thread, so the worker thread does
            // not read the views.
            var RName = Name.Text;
            var RTell = Tell.Text;
            var RMessage = Message.Text;
            // The Email call runs on a new thread so the UI thread stays free, and every UI change
            // inside it goes through RunOnUiThread.
            new System.Threading.Thread(() =>
            {
                try
                {
                    // Whatever text Email returns is shown unchanged in the toast.
                    resMessage = userModel.Email(RName, RTell, RMessage, (user == null) ? "" : user.UserName);
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, resMessage, ToastLength.Long).Show();
                    });
                }
                catch
                {
                    // On any exception only the dialog is dismissed and no message appears, so the
                    // form keeps its text.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                    });
                }
            }).Start();
        }

        void Tell_Click(object sender, EventArgs e)
        {
            // ActionView with a tel: URI opens the dialer with the number filled in but does not
            // place the call.
            var callIntent = new Intent(Intent.ActionView);



            callIntent.SetData(Android.Net.Uri.Parse(String.Format("tel:{0}", "09120000000")));
            StartActivity(callIntent);
        }

        void Telegram_Click(object sender, EventArgs e)
        {

            // The link is opened through ActionView, so the system picks the app that handles it.
            Android.Net.Uri URI = Android.Net.Uri.Parse("https://telegram.me/sampleapp");
            Intent browserIntent = new Intent(Intent.ActionView, URI);
            StartActivity(browserIntent);
        }

        void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The platform up button is handled like the custom back controls: finish, then the
            // slide transition.
            if (id == Android.Resource.Id.Home)
            {
                Finish();
                OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
