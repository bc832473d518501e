/*
 * Popup that shows a QR code enlarged. The constructor makes the border a square sized to the
 * device width minus 8, then hands the data to the bound view model.
 */
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard
{
    /// <summary>
    /// ZXingZoomQrPopup 的 CLASS 檢視
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZXingZoomQrPopup : LfPopupPage
    {
        public ZXingZoomQrPopup(string data)
        {
            InitializeComponent();
            Border.WidthRequest = Utils.DeviceWidth - 8;
            Border.HeightRequest = Border.WidthRequest;

            // Runs after InitializeComponent, which sets up the page before its BindingContext is
            // cast and used.
            BindingContext.CastObject<ZXingZoomQrPopupViewModel>().UpdateParam(data);
        }
    }
}
