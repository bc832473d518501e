/*
 * Holds the string to show as the zoomed QR code. UpdateParam stores it through SetProperty, which
 * raises the change notice that refreshes the bound view, and logs the value.
 */
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.MemberCard
{
    /// <summary>
    /// ZXingZoomQrPopup 的 CLASS ViewModel
    /// </summary>
    public class ZXingZoomQrPopupViewModel : BindableBase
    {
        private string _qrCodeValue;

        public string QrCodeValue
        {
            get => _qrCodeValue;
            set => SetProperty(ref _qrCodeValue, value);
        }

        public void UpdateParam(string data)
        {
            QrCodeValue = data;
            Logger.Debug("ZXingZoomQrPopupViewModel QrCodeValue = ", QrCodeValue);
        }
    }
}
