/*
 * Holds the bindable layout and avatar state for a booking confirmation view. InitVerticalPadding
 * sets top and bottom padding from the device safe-area inset, or zero on Android. It also sets a
 * negative bottom margin for the fast-book area and returns the instance so it can be chained.
 * UpdateAvatar refreshes the avatar's name and photo from SessionStore.User, and it writes into
 * AvatarViewModel, so that property must be assigned before it is called.
 */
using Shared.Business.PartnerComponents.CalviRio.Book;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public class BookingConfirmOfG7Property : BindableBase
    {
        public DelegateCommand FavoriteLocationCommand { get; set; }
        public DelegateCommand AccountCommand { get; set; }

        private Thickness _paddingTop;
        private Thickness _paddingBottom;
        private Thickness _marginFastBook;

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
        /// <summary>
        /// The full name is set right away, while the photo is only assigned when the retrieve
        /// callback runs with the decoded image source; IcUserMenu is passed to the same call as an
        /// image resource.
        /// </summary>
        public void UpdateAvatar()
        {
            UpdateFullName();

            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource =>
            {
                AvatarViewModel.UriPhoto = imageSource;
            }, Core.Resources.Images.IcUserMenu);
        }
        /// <summary>
        /// The display name comes from UiUtils.GetFullName, which combines the session user's name,
        /// phone and gender.
        /// </summary>
        private void UpdateFullName()
        {
            var user = SessionStore.User;
            AvatarViewModel.FullName = UiUtils.GetFullName(user.Name, user.Phone, user.Gender);
        }

        public BookingConfirmOfG7Property InitVerticalPadding()
        {
            // Other platforms split the safe-area inset between the two paddings: an inset with
            // top 44 and bottom 34 gives PaddingTop (0,44,0,0) and PaddingBottom (0,0,0,34).
            if (AndroidVersion.Android)
            {
                PaddingTop = new Thickness(0);
                PaddingBottom = new Thickness(0);
            }
            else
            {
                var safeInset = NativeHelperService.Current.GetSafeAreaInset();
                PaddingTop = new Thickness(0, safeInset.Top, 0, 0);
                PaddingBottom = new Thickness(0, 0, 0, safeInset.Bottom);
            }

            // A bottom margin of -50 lets the fast-book element extend 50 units below its
            // container's edge; both branches assign this same value.
            var fastBookMarginBottom = -50;
            if (AndroidVersion.Android)
            {
                MarginFastBook = new Thickness(0, 0, 0, fastBookMarginBottom);
            }
            else
            {
                MarginFastBook = new Thickness(0, 0, 0, fastBookMarginBottom);
            }



            // Returning this lets the caller chain the call onto construction.
            return this;
        }
    }
}
