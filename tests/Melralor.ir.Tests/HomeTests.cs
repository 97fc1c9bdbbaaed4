/*
 * Drives the home screen through text commands and checks the screen text returned after each one.
 * The flows covered are start-up, sign-in and sign-out, registration, renewal and contact forms,
 * and the links behind the home buttons. Each test starts with Launch or SignIn and then chains Do
 * commands, so the order of commands matters: a click can only reach a control on the screen left
 * by the previous command. Service.Data and Service.Url are set or read before a flow, and
 * Service.Messages and Service.Mobiles are read back after it to see what the app sent.
 */
using System.Linq;
using System.Threading.Tasks;
using Melralor.ir.Controller;
using Melralor.ir.Model;
using Xunit;

namespace Melralor.ir.Tests
{
    public class HomeTests : AppTest
    {
        /// <summary>
        /// Text of the register button in the guest layout. Its presence marks a guest screen and
        /// its absence a signed-in one, which is what the sign-in and sign-out tests check.
        /// </summary>
        const string Guest = "Btnregister Button";
        /// <summary>
        /// Toast expected when a form is submitted with its required fields still empty.
        /// </summary>
        const string Required = "toast \"فیلدهای مورد نیاز را تکمیل فرمایید\"";

        /// <summary>
        /// Sends a type command with the value x1 for each named field in order, then a click on
        /// button, and returns the result of the click. With no fields it is just the click. The
        /// renew and contact tests expect every field to reach Service.Messages as x1.
        /// </summary>
        string Fill(string button, params string[] fields)
        {
            foreach (var f in fields)
                Do("type " + f + " x1");
            return Do("click " + button);
        }

        [Fact]
        public void StartShowsGuestHomeWithTodaysDateAndCount()
        {
            var screen = Launch();
            Assert.Contains("--- MainActivity ---", screen);
            // The expected date comes from PersianDate.GetNowDate, so this holds on any day. No
            // data is changed before Launch, so 8 is the count in Service's starting data.
            Assert.Contains("id_name TextView \"امروز " + PersianDate.GetNowDate() + "\"", screen);
            Assert.Contains("id_namealert TextView \"تعداد آگهی امروز : 8\"", screen);
        }

        [Fact]
        public void StartOffersNewerVersionAndOpensItsLink()
        {
            // Setting VersionCode to 2 before Launch is what makes start-up show the update
            // dialog.
            Service.Data.VersionCode = 2;
            Assert.Contains("dialog \"نسخه جدید نرم افزار موبایل آگهی‌نما انتشار یافت.\" [بروزرسانی]", Launch());
            // The positive button opens a link outside the app, built from Service.Url by
            // replacing the service script path with download.html.
            Assert.Contains("outside android.intent.action.VIEW " + Service.Url.Replace("com/TenderAppService.php", "download.html"), Do("dialog positive"));
        }

        [Fact]
        public void SignInShowsSubscriberAndRememberedUserIsSignedInOnNextStart()
        {
            var screen = SignIn(true);
            Assert.Contains("id_name TextView \"ali\"", screen);
            Assert.Contains("id_CountPackage TextView \"تا پایان اشتراک شما 30 روز مانده است\"", screen);
            // A second Launch with no new sign-in still shows the subscription line, because
            // SignIn(true) kept the user. The refusal test shows that false returns to the guest
            // layout instead.
            screen = Launch();
            Assert.Contains("id_CountPackage TextView \"تا پایان اشتراک شما 30 روز مانده است\"", screen);
            Assert.DoesNotContain(Guest, screen);
        }

        [Fact]
        public void SignInRefusesEmptyAndWrongFieldsAndForgetsUnrememberedUser()
        {
            Launch();
            Do("click Btnlogin");
            // Submitting with both fields empty sets an error on each field. Filling both with x1
            // then gets the wrong-credentials toast.
            var screen = Do("click loginBtn");
            Assert.Contains("UserName EditText \"\" error=\"نام کاربری را وارد نمایید\"", screen);
            Assert.Contains("Pass EditText \"\" error=\"کلمه عبور را وارد نمایید\"", screen);
            Assert.Contains("toast \"نام کاربری یا رمز عبور اشتباه است\"", Fill("loginBtn", "UserName", "Pass"));
            Assert.Contains("id_name TextView \"ali\"", SignIn(false));
            // SignIn(false) still shows the user on this run, but the next Launch is back to the
            // guest layout.
            Assert.Contains(Guest, Launch());
        }

        [Fact]
        public void SignOutAsksThenShowsGuestLayout()
        {
            SignIn(true);
            // While signed in, the login button asks for confirmation before signing out.
            Assert.Contains("dialog \"آیا مایلید خارج شوید ؟\" [موافقم] [مخالفم]", Do("click Btnlogin"));
            // Negative keeps the user signed in. Positive, below, restores the guest layout and
            // leaves UserModel.Get returning null.
            Assert.Contains("id_name TextView \"ali\"", Do("dialog negative"));
            Do("click Btnlogin");
            Assert.Contains(Guest, Do("dialog positive"));
            Assert.Null(new UserModel().Get());
        }

        [Fact]
        public void RegisterLeadsThroughPackagesToPaymentPage()
        {
            Launch();
            Do("click Btnregister");
            Do("type NamePelrson Ali");
            Do("type Tel 09120000001");
            // A name plus an 11-digit number passes validation and leads to the package list
            // lipacket.
            var screen = Do("click btnRegister");
            Assert.Contains("lipacket[3].text1", screen);
            // Continuing before a package is chosen leaves the screen exactly as it was.
            Assert.Equal(screen, Do("click btnLogin"));
            Do("item lipacket 1");
            // Choosing the list item at index 1 shows up as package=2 in the payment URL loaded
            // into the web view.
            Assert.Contains("webView WebView \"\" url=" + Service.Url.Replace("com/TenderAppService.php", "payment.html?register=1&package=2"), Do("click btnLogin"));
        }

        [Fact]
        public void RegisterChecksFieldsAndShowsServiceRefusal()
        {
            Launch();
            Do("click Btnregister");
            // With both fields empty, the name error appears and the number is reported as not
            // numeric.
            var screen = Do("click btnRegister");
            Assert.Contains("error=\"نام تکمیل کننده را وارد نمایید\"", screen);
            Assert.Contains("error=\"شماره همراه باید عدد باشد\"", screen);
            Do("type Tel 0912");
            // A four-digit number fails the 11-digit rule.
            Assert.Contains("error=\"شماره همراه باید 11 رقم باشد\"", Do("click btnRegister"));
            Do("type NamePelrson Ali");
            Do("type Tel 09120000001");
            Do("click btnRegister");
            Do("back");
            // The first valid submission goes through. Going back and submitting the same number a
            // second time is refused with the already-registered dialog.
            Assert.Contains("dialog \"این شماره موبایل قبلا ثبت شده است\"", Do("click btnRegister"));
        }

        [Fact]
        public void RenewServiceSendsTheRequest()
        {
            SignIn(true);
            Do("click id_tamdidservice");
            Assert.Contains(Required, Do("click btnsendmessage"));
            Assert.Contains("toast \"درخواست تمدید شما ثبت شد\"", Fill("btnsendmessage", "Name", "Tell", "Message"));
            // Single requires exactly one recorded message, so the empty submission sent nothing.
            // The message carries the tag renew, the signed-in name ali and the three x1 field
            // values.
            Assert.Equal(new[] { "renew", "ali", "x1", "x1", "x1" }, Service.Messages.Single());
        }

        [Fact]
        public void ContactSendsMessageAndOpensDialerAndTelegram()
        {
            Launch();
            Do("click Btncontact");
            Assert.Contains(Required, Do("click btnsendmessage"));
            Assert.Contains("toast \"پیام شما ارسال شد\"", Fill("btnsendmessage", "txtName", "txtTell", "txtMessage"));
            // As a guest, the contact message carries an empty user name in place of the signed-in
            // name.
            Assert.Equal(new[] { "contact", "", "x1", "x1", "x1" }, Service.Messages.Single());
            Assert.Contains("outside android.intent.action.VIEW tel:09120000000", Do("click TvTell"));
            Assert.Contains("outside android.intent.action.VIEW https://telegram.me/sampleapp", Do("click txtContactInfo"));
        }

        [Fact]
        public void AboutClosesWithBackAndUp()
        {
            Launch();
            Assert.Contains("ActionBarText TextView \"درباره ما\"", Do("click Btnaboutme"));
            Assert.Contains("--- MainActivity ---", Do("back"));
            Do("click Btnaboutme");
            // The About screen must close both with the back key and with the action bar up
            // button.
            Assert.Contains("--- MainActivity ---", Do("up"));
        }

        [Fact]
        public void RatesShowTheThreeImages()
        {
            Launch();
            var screen = Do("click Btnarz");
            foreach (var pic in new[] { "picTala", "picArz", "picNaft" })
                Assert.Contains(pic + " ImageView \"\" bitmap=1x1", screen);
        }

        [Fact]
        public void DocumentsLoadGuestOrSubscriberLink()
        {
            Launch();
            // The guest link is documents.html with no query string; the newline in the
            // expectation pins the end of the line.
            Assert.Contains("url=" + Service.Url.Replace("com/TenderAppService.php", "documents.html\n"), Do("click Btnasnad"));
            SignIn(true);
            // The subscriber link adds member=1 and a token of 32 lowercase hex digits.
            Assert.Matches("url=" + Service.Url.Replace("com/TenderAppService.php", "documents.html") + "\\?member=1&token=[0-9a-f]{32}\n", Do("click Btnasnad"));
        }

        [Fact]
        public void ExhibitionsPaymentAndForeignTendersOpen()
        {
            Launch();
            // Removing the service script path from Service.Url leaves the site prefix that the
            // other pages hang from.
            var site = Service.Url.Replace("com/TenderAppService.php", "");
            var screen = Do("click BtnNamayeshgaha");
            Assert.Contains("ActionBarText TextView \"نمایشگاه ها\"", screen);
            Assert.Contains("url=" + site + "exhibitions.html", screen);
            Do("back");
            Assert.Contains("outside android.intent.action.VIEW " + site + "payment.html", Do("click BtnOnlinePay"));
            screen = Do("click BtnMonaghesatkhareji");
            Assert.Contains("monlist[2].txtTitle TextView \"ساخت بیمارستان در هرات\"", screen);
            // The foreign tenders list has exactly three rows, indices 0 to 2.
            Assert.DoesNotContain("monlist[3]", screen);
            Do("back");
            ShareController.NamayeshgahLink = "";
            // With ShareController.NamayeshgahLink emptied, the exhibitions button leaves the home
            // screen in place.
            Assert.Contains("--- MainActivity ---", Do("click BtnNamayeshgaha"));
        }

        [Fact]
        public void FavouritesPickerOpensEachList()
        {
            SignIn(true);
            // Back from the screen SignIn leaves shows the guest register button, and clicking it
            // then offers the three favourite lists.
            Assert.Contains(Guest, Do("back"));
            Do("click Btnregister");
            Assert.Contains("مناقصات مورد علاقه", Do("click BtnActivityMonafesat"));
            Do("back");
            Assert.Contains("مزایدات مورد علاقه", Do("click BtnActivityMozayedat"));
            Do("back");
            Assert.Contains("استعلام های مورد علاقه", Do("click BtnActivityEstelamat"));
        }

        [Fact]
        public async Task DeviceNumberIsSentOnce()
        {
            Launch();
            Launch();
            // Two launches send the device details only once: Service.Mobiles holds a single
            // entry, and SoftModel.GetAll returns 1.
            Assert.Equal(new[] { "09130000001", "Stand-in phone", "4.4.2" }, Service.Mobiles.Single());
            Assert.Equal(1, await new SoftModel().GetAll());
        }
    }
}
