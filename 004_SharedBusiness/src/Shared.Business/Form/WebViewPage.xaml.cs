/*
 * Shows a web address in a WebView, logs that address once when the page is built, and swaps to an
 * error view when the device is offline or a load fails. The two handlers react to navigation
 * starting and finishing.
 */
using System;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Shared.Core.Log.Logger;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : ContentPage
    {
        public WebViewPage(WebViewPageParams param)
        {
            // Set before InitializeComponent so XAML bindings resolve against the params.
            BindingContext = param;

            InitializeComponent();

            Title = param.Header;

            var uri = new Uri(param.WebUrl);
            NetStore.AddApiLog(new ApiLogModel
            {
                Key = uri.AbsolutePath,
                Url = uri.Host,
                RequestJson = uri.Query,
                ResponseJson =  "WebViewPage"
            });
        }

        void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (!Utils.IsNetConnected())
            {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
            // Runs even when offline; this handler never cancels the navigation.
            WebViewProcess.ForwardingIfHas( sender, e );
        }

        void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Debug("WebViewPage Url", e.Url);

            Busyindicator.IsVisible = false;
            // On success, visibility stays as the XAML set it.
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XTitle.IsVisible = false;
                XWebView.IsVisible = false;
            }
        }
    }
}
