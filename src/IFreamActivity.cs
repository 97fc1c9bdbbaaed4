/*
 * Shows a web page from the Url intent extra in a WebView, with an optional action bar title taken
 * from the title extra. The view is set up for zoom, a wide viewport and overview mode, with
 * JavaScript turned on. The nested client cancels any load that reports an SSL error. The back
 * image and back text finish the activity with a slide transition.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Melralor.ir
{
    [Activity(Label = "" ,ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class IFreamActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var myfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            SetContentView(Resource.Layout.ImageActivity);
            // The built-in title is not turned off here, but the activity label is empty.
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.CustomActionBarView);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnBack).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack).Click += RegisterActivity_Click;
            var ActionBarText = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.ActionBarText);
            ActionBarText.SetTypeface(myfont, TypefaceStyle.Normal);

            // Without the title extra, the custom title keeps whatever text its layout gives it.
            if (Intent.HasExtra("title"))
            {
                var text = Intent.GetStringExtra("title");
                ActionBarText.Text = text;
            }

            var Url = Intent.GetStringExtra("Url");

            var webview = FindViewById<WebView>(Resource.Id.webview);
            webview.Settings.BuiltInZoomControls = true;
            webview.Settings.SetSupportZoom(true);
            // UseWideViewPort together with LoadWithOverviewMode makes a page wider than the
            // screen open zoomed out to fit its width.
            webview.Settings.UseWideViewPort = true;
            webview.Settings.LoadWithOverviewMode = true;
            // Enable Javascript
            webview.Settings.JavaScriptEnabled = true;
            // The client is set before LoadUrl so the first request already goes through it.
            var client = new WebViewClientAuthentication();
            webview.SetWebViewClient(client);
            webview.LoadUrl(Url);

        }
        private void RegisterActivity_Click(object sender, System.EventArgs e)
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
        }

        public void onReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
        {
            handler.Cancel();

        }
        public class WebViewClientAuthentication : WebViewClient
        {
            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
            {
                // Cancelling stops the load instead of continuing past the certificate error.
                handler.Cancel();
            }
        }
    }
}
