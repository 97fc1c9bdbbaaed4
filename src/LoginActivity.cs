/*
 * Shows a login form with username, password and a remember flag, checks that both fields are
 * filled, then calls ShareController.Login on a background thread while a progress dialog is
 * shown. On a result of 1 or more, the typed credentials and the remember flag go to
 * UserModel.Add. Only if that returns true does the activity finish with Result.Ok and the
 * returned username as an extra. Every outcome is reported on the UI thread through RunOnUiThread,
 * which dismisses the dialog and shows the register button again.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using Melralor.ir.Controller;
using Melralor.ir.Model;

namespace Melralor.ir
{
    [Activity(Label = "ورود به سامانه", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]

    public class LoginActivity : Activity
    {
        Button Register;
        Button btnLogin;
        EditText UserName; EditText Pass;
        CheckBox RememberMe;
        /// <summary>
        /// Created anew for each Login call and dismissed only from that call's UI thread
        /// callbacks.
        /// </summary>
        ProgressDialog progressDialog;

        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        protected override void OnCreate(Bundle bundle)
        {
            // The font is loaded from assets once per OnCreate and applied to the title, both
            // labels, both buttons and the check box.
            Typeface Font = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);


            // Set our view from the "login" layout resource
            SetContentView(Resource.Layout.login);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.AcionBarBack);
            // Both the back image and the back label of the custom action bar close this activity
            // through RegisterActivity_Click, the same way as the Home item in
            // OnOptionsItemSelected.
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.backbtn).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.lbl_back).Click += RegisterActivity_Click;
            TextView lblTitle = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.lbl_title);
            lblTitle.Text = "ورود به سامانه";
            lblTitle.SetTypeface(Font, TypefaceStyle.Normal);

            UserName = FindViewById<EditText>(Resource.Id.UserName);
            Pass = FindViewById<EditText>(Resource.Id.Pass);
            Register = FindViewById<Button>(Resource.Id.btnRegister);
            btnLogin = FindViewById<Button>(Resource.Id.loginBtn);
            RememberMe = FindViewById<CheckBox>(Resource.Id.cbRemeber);


            var lblUsername = FindViewById<TextView>(Resource.Id.lbl_Username);
            var lblPass = FindViewById<TextView>(Resource.Id.lbl_Pass);

            Register.SetTypeface(Font, TypefaceStyle.Normal);
            btnLogin.SetTypeface(Font, TypefaceStyle.Normal);
            lblUsername.SetTypeface(Font, TypefaceStyle.Normal);
            lblPass.SetTypeface(Font, TypefaceStyle.Normal);
            RememberMe.SetTypeface(Font, TypefaceStyle.Normal);

            // Register opens RegisterActivity without finishing this one, so going back returns to
            // the login form.
            Register.Click += new EventHandler(this.Register_Click);
            btnLogin.Click += new EventHandler(this.BtnLogin_Click);
        }
        void BtnLogin_Click(object sender, EventArgs e)
        {
            if (ValidForm())
            {
                Login();
            }
        }
        void Register_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(RegisterActivity));
            this.StartActivity(intent);
        }
        void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.EnterUp, Resource.Animation.ExitUp);
        }

        /// <summary>
        /// Checks both fields rather than stopping at the first empty one, so each empty field gets
        /// its own error. When both are empty, focus ends on the password because its RequestFocus
        /// runs last. A username made only of spaces passes, since IsNullOrEmpty does not trim.
        /// </summary>
        Boolean ValidForm()
        {
            Boolean res; res = true;
            if (string.IsNullOrEmpty(UserName.Text))
            {
                UserName.RequestFocus();
                UserName.SetError("نام کاربری را وارد نمایید", null);
                res = false;
            }
            if (string.IsNullOrEmpty(Pass.Text))
            {
                Pass.RequestFocus();
                Pass.SetError("کلمه عبور را وارد نمایید", null);
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Copies the field values into locals before starting the thread, so the worker never
        /// touches the views. The worker writes result, Message, username and addtodb, and the
        /// RunOnUiThread callback it queues afterwards reads them. Register stays hidden from the
        /// start of the request until one of the callbacks shows it again.
        /// </summary>
        void Login()
        {
            Register.Visibility = ViewStates.Invisible;
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();
            string user = UserName.Text;
            string password = Pass.Text;
            Boolean remember = RememberMe.Checked;
            int result = 0;
            string Message = "";
            string Token; string username = "";
            Boolean addtodb = false;
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    result = ShareController.Login(user, password, out Message, out Token, out username);
                    // A result of 1 or more counts as success. Zero or a negative value skips the
                    // local save and shows the Message returned by ShareController.Login.
                    if (result >= 1)
                    {
                        UserModel userModel = new UserModel();
                        addtodb = userModel.Add(user, password, remember);
                    }
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        // There are three outcomes. A failed login shows the returned Message. A
                        // login whose UserModel.Add returned true ends the activity with
                        // Result.Ok. A login whose local save returned false shows a failure toast
                        // and stays open.
                        if (result < 1) { Toast.MakeText(this, Message, ToastLength.Short).Show(); }
                        else if (addtodb) { Toast.MakeText(this, "شما با موفقیت وارد شدید", ToastLength.Short).Show(); var intent = new Intent(this, typeof(MainActivity));
                            // The username handed back is the one returned by
                            // ShareController.Login, not the text typed into the field.
                            intent.PutExtra("username", username);
                            SetResult(Result.Ok, intent); Finish(); }
                        else { Toast.MakeText(this, "عملیات ثبت با شکست مواجه شد", ToastLength.Short).Show(); }
                        Register.Visibility = ViewStates.Visible;
                    });
                }
                catch (Exception ex1)
                {
                    // Any exception from the login call or from UserModel.Add lands here; the user
                    // sees a generic failure toast after the dialog is dismissed.
                    var message = ex1.Source;
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                        Register.Visibility = ViewStates.Visible;
                    });
                }

            })).Start();

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            // The Home item closes the activity with the same EnterUp/ExitUp transition as the
            // custom back views; every other item goes to the base class.
            if (id == Android.Resource.Id.Home) { Finish(); OverridePendingTransition(Resource.Animation.EnterUp, Resource.Animation.ExitUp); return true; }
            return base.OnOptionsItemSelected(item);
        }
    }
}
