/*
 * Runs the home screen. It picks between a guest layout (Main) and a signed-in layout (Temp),
 * wires the menu buttons, and starts a worker thread. That thread fetches today's listing count,
 * checks for a newer app version and, when allowed, logs the stored user in. Shared state lives in
 * ShareController's static members (Token, links, package days) and in SplashActivity.FromMain,
 * which decides the layout, the update prompt and the automatic login. Login and logout both start
 * a new MainActivity, so the layout is rebuilt from the stored user.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;
using Melralor.ir.Model;
using Melralor.ir.Controller;
using Android.Telephony;
using Android.Net;
using System.Threading.Tasks;
using Android.Webkit;
using Android.Views;
using Melralor.ir.Alarm;
using Android.Preferences;

namespace Melralor.ir
{

    [Activity(Label = "آگهی‌نما", Icon = "@drawable/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Set by GetMain or GetTemp before GetCountAllDoc's thread writes the count into it.
        /// </summary>
        TextView Count;
        TextView User;
        /// <summary>
        /// Found only in GetTemp, so it stays null while the guest layout is shown.
        /// </summary>
        TextView CountPackage;
        ProgressDialog progressDialog;
        Button btnLogin;
        Button btnRegister;
        Button btnOnlinePay;
        Typeface textfont;
        UserModel userModel = new UserModel();
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

        protected override void OnCreate(Bundle bundle)
        {
            textfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            // Chooses the layout. With no stored user, Main is used. With a stored user, Temp is
            // used when FromMain is false, or when FromMain is true and RememberMe is set; only
            // FromMain true without RememberMe falls back to Main.
            var user = userModel.Get();
            if (user == null)
            {
                SetContentView(Resource.Layout.Main);
                GetMain();
            }
            else
            {
                if (SplashActivity.FromMain == true)
                {
                    if (user.RememberMe)
                    {
                        SetContentView(Resource.Layout.Temp);
                        GetTemp(user);
                    }
                    else
                    {
                        SetContentView(Resource.Layout.Main);
                        GetMain();
                    }
                }
                else
                {
                    SetContentView(Resource.Layout.Temp);
                    GetTemp(user);
                }
            }
            // These lookups run after either layout has been set, so Main and Temp must both
            // define these ids or the Click subscriptions below fail on a null view.
            btnLogin = FindViewById<Button>(Resource.Id.Btnlogin);
            btnOnlinePay = FindViewById<Button>(Resource.Id.BtnOnlinePay);
            Button btnMonaghesat = FindViewById<Button>(Resource.Id.Btnmonaghesat);
            Button btnMozayedat = FindViewById<Button>(Resource.Id.Btnmozayedat);
            Button btnEstelam = FindViewById<Button>(Resource.Id.Btnestelam);
            Button btnMonaghesatKhareji = FindViewById<Button>(Resource.Id.BtnMonaghesatkhareji);
            Button btnNamayeshgaha = FindViewById<Button>(Resource.Id.BtnNamayeshgaha);
            Button btnAsnad = FindViewById<Button>(Resource.Id.Btnasnad);
            Button btnAboutme = FindViewById<Button>(Resource.Id.Btnaboutme);
            Button btnContact = FindViewById<Button>(Resource.Id.Btncontact);
            Button btnArz = FindViewById<Button>(Resource.Id.Btnarz);


            btnLogin.Click += Btnlogin_Click;
            btnOnlinePay.Click += BtnOnlinePay_Click;
            btnMonaghesat.Click += Btnmonaghesat_Click;
            btnMozayedat.Click += Btnmozayedat_Click;
            btnEstelam.Click += Btnestelam_Click;
            btnMonaghesatKhareji.Click += BtnMonaghesatkhareji_Click;
            btnNamayeshgaha.Click += BtnNamayeshgaha_Click;
            btnAsnad.Click += Btnasnad_Click;
            btnAboutme.Click += Btnaboutme_Click;
            btnContact.Click += Btncontact_Click;
            btnArz.Click += Btnarz_Click;

            NerkhController.Get();

            // The token is cleared on every creation, so the handlers treat the user as signed out
            // until the background login in GetCountAllDoc sets it again.
            ShareController.Token = "";
            // Line1Number is read only below SDK level 20. Build.VERSION.Sdk is a string, so it is
            // parsed here.
            if (int.Parse(Build.VERSION.Sdk) < 20)
                ShareController.CheckNumber((GetSystemService(Context.TelephonyService) as TelephonyManager).Line1Number);
            GetCountAllDoc();

        }

        void BtnNamayeshgaha_Click(object sender, EventArgs e)
        {
            // An empty link means there is nothing to open, so the click is ignored.
            if (ShareController.NamayeshgahLink == "") return;
            var intent = new Intent(this, typeof(IFreamActivity));
            intent.PutExtra("title", "نمایشگاه ها");
            intent.PutExtra("Url", ShareController.NamayeshgahLink);
            StartActivity(intent);
        }

        void BtnMonaghesatkhareji_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(MonaghestatActivity));
            intent.PutExtra("CurrentCountry", "");
            intent.PutExtra("CurrentSubCatId", "");
            // Opens the listing screen with no filters except the foreign-tender category: empty
            // country, subcategory and keyword, and Etebar 0.
            intent.PutExtra("CurrentCatId", ShareController.ForignMonagheseCategoryID);
            intent.PutExtra("KeyWord", "");
            intent.PutExtra("Etebar", 0);
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
        }

        void BtnOnlinePay_Click(object sender, EventArgs e)
        {
            // As with the exhibitions link, an empty payment link makes the click do nothing.
            // Otherwise the link is handed to whatever app handles ActionView.
            if (ShareController.OnlinePaymentLink == "") return;
            Intent intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(ShareController.OnlinePaymentLink));
            StartActivity(intent);
        }

        private void GetMain()
        {
            User = FindViewById<TextView>(Resource.Id.id_name);
            User.SetTypeface(textfont, TypefaceStyle.Normal);
            User.Text = "امروز " + PersianDate.Today();
            Count = FindViewById<TextView>(Resource.Id.id_namealert);
            Count.Text = "تعداد آگهی امروز :";
            Count.SetTypeface(textfont, TypefaceStyle.Normal);
            btnRegister = FindViewById<Button>(Resource.Id.Btnregister);
            btnRegister.Click += Btnregister_Click;
        }

        /// <summary>
        /// Signed-in layout setup. The name shown here is later replaced by the username returned
        /// from the background login, and the package text by the remaining-days sentence.
        /// </summary>
        private void GetTemp(User user)
        {
            User = FindViewById<TextView>(Resource.Id.id_name);
            User.SetTypeface(textfont, TypefaceStyle.Normal);
            User.Text = user.UserName;
            Button btnTamdidService = FindViewById<Button>(Resource.Id.id_tamdidservice);
            CountPackage = FindViewById<TextView>(Resource.Id.id_CountPackage); CountPackage.SetTypeface(textfont, TypefaceStyle.Normal);
            CountPackage.Text = ShareController.CountPackage;
            Count = FindViewById<TextView>(Resource.Id.id_namealert);
            btnTamdidService.SetTypeface(textfont, TypefaceStyle.Normal);
            btnTamdidService.Click += Tamdid_Click;
            Count.Text = "تعداد آگهی امروز :";
            Count.SetTypeface(textfont, TypefaceStyle.Normal);
        }



        void Tamdid_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(TamdidServiceActivity));
            OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
        }

        void Btnasnad_Click(object sender, EventArgs e)
        {
            // A signed-in user gets the login documents URL with the current token appended as a
            // token parameter. Without a token, the logout URL is opened instead.
            if (!String.IsNullOrEmpty(ShareController.Token))
            {
                var intent = new Intent(this, typeof(AsnadActivity));
                intent.PutExtra("Url", ShareController.AsnadLogin + "&token=" + ShareController.Token);
                this.StartActivity(intent);
            }
            else
            {
                var intent = new Intent(this, typeof(AsnadActivity));

                intent.PutExtra("Url", ShareController.AsnadLogout);
                this.StartActivity(intent);

            }
        }

        void Btnarz_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(NerkhActivity));
            OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
        }
        /// <summary>
        /// Does all network work on a new thread and returns at once. Results reach the views only
        /// through RunOnUiThread. The locals declared here are captured by the lambdas: they are
        /// written on the worker thread and read in the UI callbacks queued after those writes.
        /// </summary>
        private void GetCountAllDoc()
        {
            int count = 0, loginResult = 0;
            string Token = "", username = "", Message = "";
            new System.Threading.Thread(() =>
            {
                try
                {
                    int VersionCode = PackageManager.GetPackageInfo(PackageName, 0).VersionCode;
                    // The initial values are placeholders; GetAllDoc's out parameters always
                    // overwrite them before they are read.
                    int NewVersionCode = 1;
                    string UpdateLink = "";
                    count = ShareController.GetAllDoc(out NewVersionCode, out UpdateLink);
                    // The update prompt appears only on the FromMain path. For example, installed
                    // 5 and server 6 shows the dialog, but after OnActivityResult sets FromMain to
                    // false the same numbers show nothing.
                    if (VersionCode < NewVersionCode && SplashActivity.FromMain == true)
                    {
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetMessage("نسخه جدید نرم افزار موبایل آگهی‌نما انتشار یافت.");
                            builder.SetPositiveButton("بروزرسانی", (s, r) =>
                                                                    {
                                                                        Android.Net.Uri uri = Android.Net.Uri.Parse(UpdateLink);
                                                                        Intent intent = new Intent(Intent.ActionView, uri);
                                                                        this.StartActivity(intent);
                                                                    });

                            builder.SetNegativeButton("انصراف", (s, r) => { });
                            builder.Create().Show();
                        });

                    }
                    UserModel model = new UserModel();
                    User user = model.Get();
                    if (user != null)
                    {
                        // Login runs in exactly the cases where OnCreate chose the Temp layout (a
                        // stored user with RememberMe, or FromMain false). So CountPackage has
                        // been found by the time the success branch below writes to it.
                        if (user.RememberMe || SplashActivity.FromMain == false)
                            loginResult = ShareController.Login(user.UserName, user.Pass, out Message, out Token, out username);
                    }
                    RunOnUiThread(() =>
                    {
                        // loginResult of 1 or more counts as success; 0 or less clears the token.
                        if (loginResult >= 1)
                        {
                            ShareController.Token = Token;
                            User.Text = username;
                            if (ShareController.CountPackage != "")
                                CountPackage.Text = "تا پایان اشتراک شما " + ShareController.CountPackage + " روز مانده است";
                        }
                        else
                            ShareController.Token = "";
                        // The count is shown whether or not login succeeded.
                        Count.Text = "تعداد آگهی امروز : " + count;
                    });
                }
                catch (Exception)
                {
                    // If anything above throws, only the count is shown. It is 0 when GetAllDoc
                    // itself failed, or the fetched number when a later step failed, and Token
                    // keeps the empty value set in OnCreate.
                    RunOnUiThread(() => { Count.Text = "تعداد آگهی امروز : " + count; });
                }
            }).Start();
        }
        void Btnestelam_Click(object sender, EventArgs e)
        {
            // The three listing-kind buttons all open JanebiActivity and differ only in the MType
            // they pass.
            StartActivity(JanebiActivity.CreateIntent(this, MType.estelam));
        }

        void Btnmozayedat_Click(object sender, EventArgs e)
        {
            StartActivity(JanebiActivity.CreateIntent(this, MType.mozayede));
        }

        void Btnmonaghesat_Click(object sender, EventArgs e)
        {
            StartActivity(JanebiActivity.CreateIntent(this, MType.monaghese));
        }


        void Btnlogin_Click(object sender, EventArgs e)
        {
            // An empty token means signed out, so the login screen opens. OnActivityResult handles
            // its Ok result.
            if (String.IsNullOrEmpty(ShareController.Token))
            {
                StartActivityForResult(typeof(LoginActivity), 0);
                OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
            }
            else
            {
                // With a token present, the same button acts as logout behind a confirmation
                // dialog.
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetMessage("آیا مایلید خارج شوید ؟");

                builder.SetPositiveButton("موافقم", (s, r) =>
                {
                    UserModel model = new UserModel();
                    // The UserModel store is cleared and the token reset before restarting, so the
                    // new MainActivity is built without this user.
                    model.DeleteAll();
                    ShareController.Token = "";
                    User.Text = "";
                    StartActivityForResult(typeof(MainActivity), 0);
                    OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
                });

                builder.SetNegativeButton("مخالفم", (s, r) => { });
                builder.Create().Show();
            }
        }
        void Btnregister_Click(object sender, EventArgs e)
        {
            // Signed out, this button opens registration. Signed in, it shows a dialog of the
            // three favourite lists instead.
            if (String.IsNullOrEmpty(ShareController.Token))
            {
                StartActivity(typeof(RegisterActivity));
                OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
            }
            else
            {
                var alerView = LayoutInflater.Inflate(Resource.Layout.ActivityList, null);
                Button btnmonafesat = alerView.FindViewById<Button>(Resource.Id.BtnActivityMonafesat);
                Button btnmozayedat = alerView.FindViewById<Button>(Resource.Id.BtnActivityMozayedat);
                Button btnestelamat = alerView.FindViewById<Button>(Resource.Id.BtnActivityEstelamat);
                btnmonafesat.Click += ListMonaghesatFav_Click;
                btnmozayedat.Click += ListMozayedetFav_Click;
                btnestelamat.Click += ListEstelamFav_Click;
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetView(alerView);
                alert.Create();
                alert.Show();

            }
        }

        void ListMonaghesatFav_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(FavListActivity));
            // The kind is sent as the string of its underlying int, the same form JanebiActivity
            // uses for FavListActivity.
            intent.PutExtra("type", ((int)MType.monaghese).ToString());
            StartActivity(intent);
        }
        void ListMozayedetFav_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(FavListActivity));
            intent.PutExtra("type", ((int)MType.mozayede).ToString());
            StartActivity(intent);
        }
        void ListEstelamFav_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(FavListActivity));
            intent.PutExtra("type", ((int)MType.estelam).ToString());
            StartActivity(intent);
        }

        void Btnaboutme_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(AboutMeActivity));
            OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
        }

        void Btncontact_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(ContactActivity));
            OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // After a successful login, FromMain is set to false and a new MainActivity is
            // started. With FromMain false, that instance uses the Temp layout for a stored user,
            // logs in even without RememberMe, and skips the update prompt.
            if (resultCode == Result.Ok)
            {
                SplashActivity.FromMain = false;
                StartActivity(typeof(MainActivity));
            }

        }
    }
}
