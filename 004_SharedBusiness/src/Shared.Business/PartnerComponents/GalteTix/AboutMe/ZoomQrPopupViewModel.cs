/*
 * Holds the image view model the zoom popup binds to. It is created once in the constructor, and
 * UpdateParam only replaces its Source, so bindings keep the same object.
 */
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public class ZoomQrPopupViewModel : BindableBase
    {
        ImageViewModel _qrCodeUrl;

        public ImageViewModel QrCodeUrl
        {
            get => _qrCodeUrl;
            set => SetProperty(ref _qrCodeUrl, value);
        }

        public ZoomQrPopupViewModel()
        {
            QrCodeUrl = new ImageViewModel(null, 500);
        }

        public void UpdateParam(ImageSource url)
        {
            QrCodeUrl.Source = url;
        }
    }
}
