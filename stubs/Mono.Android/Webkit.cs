// Stand-in for Xamarin.Android's Mono.Android: Android.Webkit and Android.Net.Http.
using Android.Net.Http;
using Android.Views;

namespace Android.Webkit
{
    // Records the page it was told to load; nothing is fetched or drawn.
    public class WebView : View
    {
        internal string Url;

        public WebSettings Settings { get; } = new WebSettings();

        public void LoadUrl(string url) => Url = url;
        /// <summary>
        /// The client is dropped, so its OnReceivedSslError is never called, unlike Android's
        /// WebView.
        /// </summary>
        public void SetWebViewClient(WebViewClient client) { }
    }

    public class WebSettings
    {
        internal WebSettings() { }

        public bool BuiltInZoomControls { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool LoadWithOverviewMode { get; set; }

        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient
    {
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) { }
    }

    public class SslErrorHandler
    {
        internal SslErrorHandler() { }
        public void Cancel() { }
    }
}

namespace Android.Net.Http
{
    public class SslError
    {
        internal SslError() { }
    }
}
