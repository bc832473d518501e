/*
 * Shows a promotion's detail page in a web view, and swaps in the error view when loading fails or
 * the device is offline.
 */
using System;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Promotion {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionDetail {
        public PromotionDetail(PromotionDetailParam param) {
            InitializeComponent();
            // The random integer is the third format argument and differs on each construction; a
            // null param or view model formats the code as empty.
            XWebView.Source = string.Format(ConfigSystem.DetailPromotionUrl, Storage.SessionStore.Net.Admin, param?.PromotionItemViewModel?.Code, new Random().Next());
            BindingContext.CastObject<PromotionDetailViewModel>().UpdateData(param);
        }

        void WebviewNavigated(object sender, WebNavigatedEventArgs e) {
            Busyindicator.IsVisible = false;
            // Only a successful load keeps the web view shown.
            if (e.Result == WebNavigationResult.Success) return;
            XErrorView.IsVisible = true;
            XWebView.IsVisible = false;
        }

        void WebviewNavigating(object sender, WebNavigatingEventArgs e) {
            // Runs before each navigation, and hides the web view while offline.
            if (Utils.IsNetConnected()) return;
            Busyindicator.IsVisible = false;
            XErrorView.IsVisible = true;
            XWebView.IsVisible = false;
        }
    }
}
