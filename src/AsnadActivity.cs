/*
 * Shows a web page whose address arrives in the Url intent extra, in a WebView with zoom and
 * JavaScript turned on and a fixed custom action bar title. The nested WebViewClient cancels the
 * load whenever an SSL error is reported, so a page with a certificate problem is not shown. The
 * back image and back text finish the activity with a slide transition.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Melralor.ir
{
    [Activity(Label = "اسناد", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class AsnadActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var myfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");
            SetContentView(Resource.Layout.AsnadView);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.CustomActionBarView);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnBack).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack).Click += RegisterActivity_Click;
            var ActionBarText = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.ActionBarText);
            ActionBarText.Text = "‍‍‍‍درخواست اسناد";
            ActionBarText.SetTypeface(myfont, TypefaceStyle.Normal);

            // Url is null if the caller did not add the extra, and it is passed to LoadUrl
            // unchanged.
            var Url = Intent.GetStringExtra("Url");

            var webview = FindViewById<WebView>(Resource.Id.webview);
            // BuiltInZoomControls together with SetSupportZoom enables pinch zoom inside the page.
            webview.Settings.BuiltInZoomControls = true;
            webview.Settings.SetSupportZoom(true);
            // Enable Javascript
            webview.Settings.JavaScriptEnabled = true;
            // The client is set before LoadUrl so that the SSL handling also covers the first
            // request.
            var client = new WebViewClientAuthentication();
            webview.SetWebViewClient(client);
            webview.LoadUrl(Url);

        }
        private void RegisterActivity_Click(object sender, EventArgs e)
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
                // Cancel makes the WebView stop loading the resource instead of continuing past
                // the certificate error.
                handler.Cancel();
            }
        }
    }
}
