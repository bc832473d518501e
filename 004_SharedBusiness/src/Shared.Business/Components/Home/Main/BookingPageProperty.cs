/*
 * Holds the insets that keep booking page content clear of the device's safe area. Init sets them
 * once for the platform: on Android all three are zero, while elsewhere the native safe-area inset
 * drives the top and bottom paddings. Only the two paddings raise change notifications.
 */
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Shared.Core;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public class BookingPageProperty : BindableBase
    {
        public Thickness SafeAreaThickness { get; set; }

        private Thickness _paddingTop;

        public Thickness PaddingTop
        {
            get => _paddingTop;
            set => SetProperty(ref _paddingTop, value);
        }

        private Thickness _paddingBottom;

        public Thickness PaddingBottom
        {
            get => _paddingBottom;
            set => SetProperty(ref _paddingBottom, value);
        }

        public BookingPageProperty Init()
        {
            if (AndroidVersion.Android)
            {
                SafeAreaThickness = new Thickness(0);
                PaddingTop = new Thickness(0);
                PaddingBottom = new Thickness(0);
            }
            else
            {
                SafeAreaThickness = NativeHelperService.Current.GetSafeAreaInset();
                // A top inset of 44 gives left 0, top 44, right 0, bottom 8. The bottom inset goes
                // to PaddingBottom instead.
                PaddingTop = new Thickness(0, SafeAreaThickness.Top, 0, 8);
                PaddingBottom = new Thickness(0, 0, 0, SafeAreaThickness.Bottom);
            }

            return this;
        }
    }
}
