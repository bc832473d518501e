/*
 * Shows an advertising image in a popup, and its detail handler opens the configured web link.
 * Show builds the parameters from configuration, drops invalid image paths and opens the popup
 * through LfPopupPage.ShowOnly with the static _oldId, which OnDisappearing clears.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Config;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace Shared.Business.Form.OldUi
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Obsolete("chuyển sang dùng BackRouteAdvertiseModal")]
    public partial class BackRouteAdvertisePopup : PopupPage
    {
        private readonly BackRouteAdvertiseParam _param;
        /// <summary>
        /// Shared across all instances; it holds the id returned by the last ShowOnly call, or null
        /// once a popup has disappeared.
        /// </summary>
        private static Guid? _oldId;

        public BackRouteAdvertisePopup(BackRouteAdvertiseParam param)
        {
            InitializeComponent();
            _param = param;
            Logger.Debug("BackRouteAdvertisePopup Initialize", param);
            AdvertiseImage.WidthRequest = Utils.DeviceWidth - 20;
            // The height is the device height times 16/9, minus 20; e.g. a height of 720 gives
            // 1280 - 20 = 1260.
            AdvertiseImage.HeightRequest = (Utils.DeviceHeight * 16 / 9) - 20;
            AdvertiseImage.Source = param.LinkImage;
        }

        public static void Show()
        {
            var linkImage = ConfigParam.GetString("POPUPNEW_IMAGE_URL");
            Show(new BackRouteAdvertiseParam
            {
                LinkImage = linkImage,
                LinkWeb = Business.Resources.ConfigSystem.AdvertisePromotionUrl.Formats(Storage.SessionStore.Net.Admin),
            });
        }

        public static async void Show(BackRouteAdvertiseParam param)
        {
            // Returns silently when Utils.IsValidImagePath rejects the image path, so no popup
            // appears and _oldId stays unchanged.
            if (!Utils.IsValidImagePath(param.LinkImage))
            {
                return;
            }

            _oldId = await LfPopupPage.ShowOnly(new BackRouteAdvertisePopup(param), _oldId);
        }

        private async void ShowAdvertiseDetail(object sender, EventArgs e)
        {
            await LfPopupPage.DismissAsync();
            // The popup is dismissed first, so a link that fails Utils.IsHttp just closes it
            // without opening anything.
            if (!Utils.IsHttp(_param.LinkWeb))
            {
                return;
            }

            PageMap.ShowSystemPreferredWeb(_param.LinkWeb);
        }

        private async void CloseAdvertiseDetail(object sender, EventArgs e)
        {
            await LfPopupPage.DismissAsync();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _oldId = null;
        }
    }
}
