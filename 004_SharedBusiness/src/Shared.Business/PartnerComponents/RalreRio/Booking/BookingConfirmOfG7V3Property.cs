/*
 * Holds bindable layout values and avatar data for a booking confirmation screen.
 * InitVerticalPadding sets top and bottom padding from the device safe area, or zero on Android,
 * plus a fixed negative bottom margin, and returns the same instance so the call can be chained.
 * UpdateAvatar refreshes the avatar's name and photo from the session user, so AvatarViewModel and
 * SessionStore.User must both be set before it is called.
 */
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public class BookingConfirmOfG7V3Property : BindableBase
    {
        #region Fields

        private Thickness _paddingTop;
        private Thickness _paddingBottom;

        private Thickness _marginFastBook;

        #endregion

        #region DelegateCommands

        public DelegateCommand FavoriteLocationCommand { get; set; }
        public DelegateCommand AccountCommand { get; set; }

        #endregion

        #region Properties

        public Thickness PaddingTop
        {
            get => _paddingTop;
            set => SetProperty(ref _paddingTop, value);
        }

        public Thickness PaddingBottom
        {
            get => _paddingBottom;
            set => SetProperty(ref _paddingBottom, value);
        }

        public ImageViewModel LogoViewModel { get; set; }
        public AvatarViewModel AvatarViewModel { get; set; }

        public Thickness MarginFastBook
        {
            get => _marginFastBook;
            set => SetProperty(ref _marginFastBook, value);
        }

        #endregion

        public void UpdateAvatar()
        {
            UpdateFullName();
            // The decoded image reaches AvatarViewModel.UriPhoto through the callback rather than
            // a return value.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => { AvatarViewModel.UriPhoto = imageSource; },
                Core.Resources.Images.IcUserMenu);
        }

        private void UpdateFullName()
        {
            User user = SessionStore.User;
            // Name, phone and gender are all passed so UiUtils can build the displayed name from
            // them.
            AvatarViewModel.FullName = UiUtils.GetFullName(user.Name, user.Phone, user.Gender);
        }

        public BookingConfirmOfG7V3Property InitVerticalPadding()
        {
            if (Core.AndroidVersion.Android)
            {
                PaddingTop = new Thickness(0);
                PaddingBottom = new Thickness(0);
            }
            else
            {
                // On non-Android devices, an inset of top 44 and bottom 34 gives PaddingTop
                // (0,44,0,0) and PaddingBottom (0,0,0,34).
                Thickness safeArea = NativeHelperService.Current.GetSafeAreaInset();
                PaddingTop = new Thickness(0, safeArea.Top, 0, 0);
                PaddingBottom = new Thickness(0, 0, 0, safeArea.Bottom);
            }
            // Applied as a -50 bottom margin on every platform.
            int offsetBookFast = -50;
            if (Core.AndroidVersion.Android)
            {
                MarginFastBook = new Thickness(0, 0, 0, offsetBookFast);
            }
            else
            {
                MarginFastBook = new Thickness(0, 0, 0, offsetBookFast);
            }
            return this;
        }
    }
}
