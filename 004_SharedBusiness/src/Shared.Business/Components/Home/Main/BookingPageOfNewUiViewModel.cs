/*
 * Backs a booking page variant whose navigation drawer header shows the signed-in user's name,
 * phone, profile image and app version. The constructor sets the drawer padding first, because the
 * header height is derived from its top inset. It then subscribes to "AccountUserInfo" messages so
 * the header refreshes when account data changes. OnCreateView fills the header before the base
 * view is created, and showing the booking fragment also runs the news popup check.
 */
using System;
using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Log;
using Shared.Core.Resources;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Main
{
    public class BookingPageOfNewUiViewModel : BookingPageViewModel
    {
        public string FullNameAndVersion
        {
            get => _fullNameAndVersion;
            set => SetProperty(ref _fullNameAndVersion, value);
        }

        public string PhoneAndVersion
        {
            get => _phoneAndVersion;
            set => SetProperty(ref _phoneAndVersion, value);
        }

        public ImageSource ImageAndVersion
        {
            get => _imageAndVersion;
            set => SetProperty(ref _imageAndVersion, value);
        }

        public string VersionApp
        {
            get => _versionApp;
            set => SetProperty(ref _versionApp, value);
        }

        public double DrawerHeaderHeight
        {
            get => _drawerHeaderHeight;
            set => SetProperty(ref _drawerHeaderHeight, value);
        }


        public Thickness PaddingForDrawer
        {
            get => _paddingForDrawer;
            set => SetProperty(ref _paddingForDrawer, value);
        }
        
        private string _fullNameAndVersion;
        private string _phoneAndVersion;
        private ImageSource _imageAndVersion;
        private string _versionApp;
        private double _drawerHeaderHeight;
        private Thickness _paddingForDrawer;

        public BookingPageOfNewUiViewModel()
        {
            InitPaddingForDrawer();
            // MessagingCenter matches subscriptions on sender type, so the detail and edit view
            // models each need their own subscription. The User payload is ignored, and
            // UpdateFullName rereads SessionStore.User instead.
            Xamarin.Forms.MessagingCenter.Subscribe<Account.AccountDetailViewModel, User>(this, "AccountUserInfo", (sender, value) => {
                UpdateFullName();
            });
            Xamarin.Forms.MessagingCenter.Subscribe<Account.AccountEditViewModel, User>(this, "AccountUserInfo", (sender, value) => {
                UpdateFullName();
            });
            // This depends on InitPaddingForDrawer having run. For example, the Android top inset
            // of 20 gives a header height of 140.
            DrawerHeaderHeight = PaddingForDrawer.Top + 120;
            Logger.Debug("PaddingForDrawer.Top ==" + PaddingForDrawer.Top);
        }

        protected override void InitHeaderHomeViewModel()
        {
            Header = new HeaderHomeViewModel()
            {
                Title = Strings.AppName,
                DrawerMenus = NavigationManager.NavigationItems(),
                OnBackPressed = () =>
                {
                    OnBackButtonPressed();
                }
            };
        }

        public void InitPaddingForDrawer()
        {
            // Android uses a fixed top of 20, while other platforms use the safe area's top inset
            // so the header content sits below it.
            PaddingForDrawer =
                AndroidVersion.Android
                    ? new Thickness(20, 20, 0, 0)
                    : new Thickness(20, Property.SafeAreaThickness.Top, 0, 0);
        }

        public override void OnCreateView()
        {
            UpdateFullName();
            // AppInfo.Version from Xamarin.Essentials is inserted into the localized version
            // format string.
            VersionApp = string.Format(Strings.VersionName, AppInfo.Version);
            base.OnCreateView();
        }
        
        

        protected void UpdateFullName()
        {
            PhoneAndVersion = SessionStore.User.Phone;
            FullNameAndVersion = SessionStore.User.Name;
            // A null or empty name shows the profile label instead, but the phone is assigned as
            // is, even when empty.
            if (string.IsNullOrEmpty(SessionStore.User.Name))
            {
                FullNameAndVersion = Strings.AccountsUserProfile;
            }
            
            // The image is assigned inside the callback, and the user menu icon is passed to the
            // service as its third argument.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource =>
            {
                ImageAndVersion = imageSource;
            }, Images.IcUserMenu);
        }

       protected override void ShowBookingFragment()
        {
            base.ShowBookingFragment();
            CheckPopupNews(); 
        }
    }
}
