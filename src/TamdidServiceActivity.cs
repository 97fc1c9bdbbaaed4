/*
 * Sends a service renewal request. The Name, Tell and Message fields must all be filled in before
 * UserModel.Temdid is called on a background thread with the current user's name and the shared
 * token. Its reply is then shown as a toast. A progress dialog covers the call and is dismissed on
 * both success and failure. Tapping the ImageMenu view or the Textback text closes the activity
 * with a slide animation.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.Threading;
using Melralor.ir.Model;
using Melralor.ir.Controller;
using Android.Text;
using Android.Views.InputMethods;

namespace Melralor.ir
{
    [Activity(Label = "TamdidServiceActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class TamdidServiceActivity : Activity
    {
        /// <summary>
        /// The input fields are kept as members so the click handler can read them after OnCreate
        /// has finished.
        /// </summary>
        EditText Name, Tell, Message;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // This one font asset is applied below to the title, labels, inputs and button.
            Typeface typeface = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TamdidService);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.Actionbar);

            var ActionBarImageMenu = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.ImageMenu);
            ActionBarImageMenu.Click += (_, __) => RegisterActivity_Click(_, __);

            var ActionBarTextback = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.Textback);
            ActionBarTextback.Click += (_, __) => RegisterActivity_Click(_, __);

            var ActionBarTextTitle = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.Texttitle);
            ActionBarTextTitle.Text = "تمدید سرویس";
            ActionBarTextTitle.SetTypeface(typeface, TypefaceStyle.Normal);
             
            var TextInfo = FindViewById<TextView>(Resource.Id.TextInfo);
            var TextName = FindViewById<TextView>(Resource.Id.TextName);
            var TextTell = FindViewById<TextView>(Resource.Id.TextTell);
            var TextMessage = FindViewById<TextView>(Resource.Id.TextMessage);
            var btnsendmessage = FindViewById<Button>(Resource.Id.btnsendmessage);
            Name = FindViewById<EditText>(Resource.Id.Name);
            Tell = FindViewById<EditText>(Resource.Id.Tell);
            Message = FindViewById<EditText>(Resource.Id.Message);

            Name.SetTypeface(typeface, TypefaceStyle.Normal);
            Tell.SetTypeface(typeface, TypefaceStyle.Normal);
            Message.SetTypeface(typeface, TypefaceStyle.Normal);
            TextInfo.SetTypeface(typeface, TypefaceStyle.Normal);
            TextName.SetTypeface(typeface, TypefaceStyle.Normal);
            TextTell.SetTypeface(typeface, TypefaceStyle.Normal);
            TextMessage.SetTypeface(typeface, TypefaceStyle.Normal);
            btnsendmessage.SetTypeface(typeface, TypefaceStyle.Normal);

            btnsendmessage.Click += Btnsendmessage_Click;
        }
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            this.Finish();
            OverridePendingTransition(Resource.Animation.Sliding_In_Left, Resource.Animation.Sliding_Out_Right);
        }

        private void Btnsendmessage_Click(object sender, EventArgs e)
        {
            // Only an exactly empty field fails this check; a field containing just spaces passes.
            if(Name.Text == "" || Tell.Text == "" || Message.Text == "")
            {
                Toast.MakeText(this, "فیلدهای مورد نیاز را تکمیل فرمایید", ToastLength.Long).Show();
                return;
            }
            UserModel userModel = new UserModel();
            // This is read on the UI thread; a null user is sent to the service as an empty user
            // name.
            User user = userModel.Get();
            ProgressDialog progress = new ProgressDialog(this);
            progress.Indeterminate = true;
            progress.SetMessage("منتظر بمانید...");
            progress.Show();
            string message = "";
            // The field text is copied into locals because Android views may only be read on the
            // UI thread, and the worker thread uses these copies.
            string RName = Name.Text;
            string RTell = Tell.Text;
            string RMessage = Message.Text;

            new Thread(new ThreadStart(delegate
            {
                try
                {
                    // The blocking service call runs off the UI thread, and the string it returns
                    // is later shown to the user unchanged.
                    message = userModel.Temdid(RName, RTell, RMessage, user == null ? "" : user.UserName, ShareController.Token);

                    // Dismissing the dialog and showing the toast must happen back on the UI
                    // thread, so both go through RunOnUiThread.
                    RunOnUiThread(() =>
                    {
                        progress.Dismiss();
                        Toast.MakeText(this, message, ToastLength.Long).Show();
                    });
                }
                catch
                {
                    // Any exception only dismisses the dialog, so the user sees no error message.
                    RunOnUiThread(() =>
                    {
                        progress.Dismiss();
                    });
                }

            })).Start();  
        }
    }
}
