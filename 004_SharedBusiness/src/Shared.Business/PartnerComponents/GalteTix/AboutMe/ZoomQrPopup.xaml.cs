/*
 * Shows a QR image enlarged in a popup. The constructor makes the border a square as wide as the
 * device minus 8 and hands the image to the bound view model. The size-changed handler then keeps
 * the image 8 units smaller than the border in each direction.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZoomQrPopup
    {
        public ZoomQrPopup(ImageSource url)
        {
            InitializeComponent();
            // For example, a device width of 400 gives a 392 by 392 border.
            Border.WidthRequest = Utils.DeviceWidth - 8;
            Border.HeightRequest = Border.WidthRequest;

            // Relies on BindingContext being a ZoomQrPopupViewModel once InitializeComponent has
            // run.
            BindingContext.CastObject<ZoomQrPopupViewModel>().UpdateParam(url);
        }

        void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
            var border = sender.CastObject<View>();
            if (border != null)
            {
                // For example, a border laid out at 392 wide gives a 384-wide image.
                CachedImage.WidthRequest = border.Width - 8;
                CachedImage.HeightRequest = border.Height - 8;
            }
        }
    }
}
