/*
 * Hosts a web view bound to the given parameters: when navigation starts while offline it swaps
 * the web view for an error view, and when navigation ends it hides the busy indicator and shows
 * the error view on any unsuccessful result.
 */
using Shared.Core.Utilities;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Security.Cryptography;
using Shared.Core.Resources;
using Shared.Core.Log;
using Xamarin.CommunityToolkit.Extensions;

namespace Shared.Business.Form {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class WebViewV2Page : ContentPage {
        public WebViewV2Page (WebViewPageParams param) {
            // Set before InitializeComponent so the XAML bindings resolve against param as they
            // are created.
            BindingContext = param;
            InitializeComponent ();
        }

        void WebviewNavigating (object sender, WebNavigatingEventArgs e) {
            var isNetConnected = Utils.IsNetConnected ();
            if (!isNetConnected) {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
            // Forwarding runs even when offline, because the check above does not cancel the
            // navigation.
            WebViewProcess.ForwardingIfHas (sender, e);
        }

        void WebviewNavigated (object sender, WebNavigatedEventArgs e) {
            Logger.Debug ("WebViewPage Url", e.Url);
            Busyindicator.IsVisible = false;
            // Cancelled and timed-out results also count as failures, and the title is hidden as
            // well.
            if (e.Result != WebNavigationResult.Success) {
                XErrorView.IsVisible = true;
                XTitle.IsVisible = false;
                XWebView.IsVisible = false;
            }
        }
    }
}
