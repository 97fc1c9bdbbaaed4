/*
 * Shows a payment page inside a WebView: the activity reads an address from the starting Intent's
 * "Url" extra and loads it with JavaScript and zoom enabled. Tapping the ImageMenu view or the
 * Textback text closes the activity with a slide animation. Page loading goes through a nested
 * WebViewClient that cancels the load on any SSL certificate error.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Net.Http;
using Android.Graphics;
using Melralor.ir.Controller;

namespace Melralor.ir
{
    [Activity(Label = "\u200D\u200D\u200D\u200Dپرداخت آنلاین", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class PeymentActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Typeface typeface = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");

            SetContentView(Resource.Layout.Peyment);

            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.Actionbar);

            var ActionBarImageMenu = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.ImageMenu);
            ActionBarImageMenu.Click += (_, __) => RegisterActivity_Click(_, __);

            var ActionBarTextback = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.Textback);
            ActionBarTextback.Click += (_, __) => RegisterActivity_Click(_, __);

            var ActionBarTextTitle = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.Texttitle);
            ActionBarTextTitle.Text = "\u200D\u200D\u200D\u200Dپرداخت آنلاین";
            ActionBarTextTitle.SetTypeface(typeface, TypefaceStyle.Normal);

            // The caller must put the page address under the "Url" extra before starting this
            // activity.
            string url = Intent.GetStringExtra("Url");
            WebView webview = FindViewById<WebView>(Resource.Id.webView);
            webview.Settings.BuiltInZoomControls = true;
            webview.Settings.SetSupportZoom(true);
            // A wide viewport combined with overview mode makes a desktop-width page fit the
            // screen width when it first loads.
            webview.Settings.UseWideViewPort = true;
            webview.Settings.LoadWithOverviewMode= true;
            webview.Settings.JavaScriptEnabled = true;

            // The client is set before LoadUrl so that SSL errors on the very first page are
            // already routed to it.
            WebViewClientAuthentication client = new WebViewClientAuthentication();
            webview.SetWebViewClient(client);
            webview.LoadUrl(url);
        }

        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            // Finish comes first, then OverridePendingTransition replaces the default exit
            // animation with a slide to the right.
            this.Finish();
            OverridePendingTransition(Resource.Animation.Sliding_In_Left, Resource.Animation.Sliding_Out_Right);
        }

        public void onReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            handler.Cancel();
        }

        public class WebViewClientAuthentication : WebViewClient
        {
            /// <summary>
            /// Every SSL error cancels the request, so pages with invalid or untrusted certificates
            /// are not shown.
            /// </summary>
            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
            {

                handler.Cancel();

            }
        }
    }
}
