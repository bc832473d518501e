/*
 * Shows an advertising image in a popup page and, when tapped, closes the popup and may open a web
 * link. The parameterless Show reads the image URL from configuration and builds the link from the
 * promotion URL and the session's admin value. Show(param) opens the popup only if the image path
 * is valid. The constructor keeps the parameters so the handlers can use them later, and both
 * handlers dismiss the popup first.
 */
using System;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BackRouteAdvertiseModal : Grid
    {
        /// <summary>
        /// Kept so the tap handler can still reach the link after construction.
        /// </summary>
        readonly BackRouteAdvertiseParam _param;
        public BackRouteAdvertiseModal(BackRouteAdvertiseParam param)
        {
            InitializeComponent();
            _param = param;
            Logger.Debug("BackRouteAdvertisePopup Initialize", param);

            // Leaves 20 units in total beside the image; for example, a 360-wide device gives a
            // 340-wide image.
            AdvertiseImage.WidthRequest = Utils.DeviceWidth - 20;
            AdvertiseImage.Source = param.LinkImage;
        }

        public static void Show()
        {
            var linkImage = ConfigParam.GetString("POPUPNEW_IMAGE_URL");
            var param = new BackRouteAdvertiseParam
            {
                LinkImage = linkImage,
                LinkWeb = ConfigSystem.AdvertisePromotionUrl.Formats(SessionStore.Net.Admin)
            };
            Show(param);
        }

        public static async void Show(BackRouteAdvertiseParam param)
        {
            // An invalid or missing image path returns without showing anything, so a bad
            // configuration value produces no popup at all.
            if (!Utils.IsValidImagePath(param.LinkImage)) return;
            await NavigationModal.Show(new PopupPage
            {
                Content = new BackRouteAdvertiseModal(param)
            }, false);

        }

        private async void ShowAdvertiseDetail(object sender, EventArgs e)
        {
            // Dismisses first, so the popup closes even when the link turns out to be unusable.
            await NavigationModal.DismissAsync(false);

            // Only links that pass Utils.IsHttp are opened in the system's preferred browser; any
            // other value just leaves the popup closed.
            if (!Utils.IsHttp(_param.LinkWeb)) return;

            PageMap.ShowSystemPreferredWeb(_param.LinkWeb);
        }

        private async void CloseAdvertiseDetail(object sender, EventArgs e)
        {
            await NavigationModal.DismissAsync(false);
        }
    }

    public class BackRouteAdvertiseParam
    {
        public string LinkWeb { get; set; }
        public string LinkImage { get; set; }
    }
}
