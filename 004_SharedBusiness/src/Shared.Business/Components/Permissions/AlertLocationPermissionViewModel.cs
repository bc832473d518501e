/*
 * Asks for location permission and then goes to the main booking screen, using one of three
 * strategies picked at construction: Android, iOS, or iOS for review users. The Allow and Cancel
 * buttons pass their taps to the strategy. The strategies are nested classes, so they can call the
 * outer view model's private methods to show the settings dialog, check an address's region and
 * navigate. On iOS, a denial is recorded in SharedCache.DontAllowLocation, which changes what
 * later attempts do. The review strategy also remembers the last accepted address in
 * SharedCache.LastLocation.
 */
namespace Shared.Business.Components.Permissions
{
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using Rg.Plugins.Popup.Extensions;
    using Core.MVVM;
    using Core.Resources;
    using Core.Widget;
    using Core.Utilities;
    using Core.Dialog;
    using Core.Dependency;
    using Storage;
    using Models;
    using Search;
    using Home.Main;
    using Storage.Preference;
    using Utilities;

    public class AlertLocationPermissionViewModel : ViewModel
    {
        /// <summary>
        /// Built lazily by the first ShowPermissionLocationFail call, so its message comes from
        /// that first call and later messages are not applied.
        /// </summary>
        private PairDialog _settingDialog;
        /// <summary>
        /// Set once in the constructor; it selects the review strategy and turns on the cancel
        /// button in OnCreateForReview.
        /// </summary>
        private readonly bool _isUserReview;

        public LabelViewModel AllowButton { get; }
        public LabelViewModel CancelButton { get; }
        private string _permissionSettingTitle;
        public string PermissionSettingTitle
        {
            get => _permissionSettingTitle;
            set => SetProperty(ref _permissionSettingTitle, value);
        }

        private string _permissionSettings;
        public string PermissionSettings
        {
            get => _permissionSettings;
            set => SetProperty(ref _permissionSettings, value);
        }

        private bool _isAccountsTermOfUsedLink;
        public bool IsAccountsTermOfUsedLink
        {
            get => _isAccountsTermOfUsedLink;
            set => SetProperty(ref _isAccountsTermOfUsedLink, value);
        }

        public AlertLocationPermissionViewModel()
        {
            AllowButton = new LabelViewModel(AllowPermissionExecute)
            {
                Text = Strings.AllowBtn
            };

            // Hidden by default; only OnCreateForReview makes it visible, and only for review
            // users.
            CancelButton = new LabelViewModel
            {
                IsVisible = false
            };

            // Must be computed before the strategy is chosen below, because the choice depends on
            // it.
            _isUserReview = UiUtils.iOSReviewer(SessionStore.User);
            PermissionSettingTitle = Strings.PermissionSettingTitle;
            PermissionSettings = Strings.PermissionSettings;
            IsAccountsTermOfUsedLink = true;

            // AllowButton already exists here, which the review strategy's constructor needs
            // because it relabels that button. The cast gives the nested conditional a common base
            // type for all three branches.
            _locationPermission = Utils.iOS
                ? _isUserReview
                    ? new AlertLocationPermissionIosReview(this)
                    : (AlertLocationPermissionAndroid) new AlertLocationPermissionIos(this)
                : new AlertLocationPermissionAndroid(this);
        }

        /// <summary>
        /// Open popups are dismissed before the review-only cancel button is set up.
        /// </summary>
        public override async void OnCreateView()
        {
            await LfPopupPage.DismissAll();
            OnCreateForReview();
        }

        private void OnCreateForReview()
        {
            if (!_isUserReview)
                return;

            CancelButton.IsVisible = true;
            // With an existing booking, cancel just returns to main booking; otherwise it opens
            // address search so the user can type a location instead.
            if (SessionStore.ActiveBooked.HasBook())
            {
                CancelButton.Text = Strings.BtnDismiss;
                CancelButton.CommandExecute = PageMap.ToMainBooking;
            }
            else
            {
                CancelButton.Text = Strings.PermissionCancelBtn;
                CancelButton.CommandExecute = CancelPermissionExecute;
            }
        }

        /// <summary>
        /// Lets a check that the iOS strategies flagged earlier run again each time the page
        /// reappears.
        /// </summary>
        public override void OnAppearView()
        {
            _locationPermission.OnAppearView();
        }

        public override void OnActivityResult(int requestCode, int resultCode,
            Dictionary<string, object> data = null)
        {
            _locationPermission.OnActivityResult(requestCode, resultCode, data);
        }

        #region Permission location

        private readonly AlertLocationPermissionAndroid _locationPermission;

        /// <summary>
        /// Android strategy, and the base class for the iOS strategies; it reports permission
        /// results through HandlePermissionsState.
        /// </summary>
        class AlertLocationPermissionAndroid : ViewModel
        {
            /// <summary>
            /// Passed to CheckPermissions and matched in OnActivityResult, so the result for this
            /// request runs the permission check again.
            /// </summary>
            private const int RequestEnableGpsCode = 2;

            protected readonly AlertLocationPermissionViewModel ViewModel;

            public AlertLocationPermissionAndroid(AlertLocationPermissionViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void AllowPermissionExecute() => CheckPermissionLocation();

            /// <summary>
            /// An address picked in search goes through UpdateToStartMainBooking, which navigates
            /// only if the address lies in a supported region.
            /// </summary>
            public virtual void EnterLocation()
            {
                PageMap.ShowSearchAddressPage(new SearchAddressPageParams
                {
                    CurrentAddress = SessionStore.ActiveBooked.SrcAddress,
                    Source = SourceSearch.From,
                    Back = PageMap.Back,
                    HandleAddress = (address, textSearch) => ViewModel.UpdateToStartMainBooking(address)
                });
            }

            public override void OnActivityResult(int requestCode, int resultCode,
                Dictionary<string, object> data = null)
            {
                // Results with any other request code are ignored.
                if (requestCode == RequestEnableGpsCode)
                    CheckPermissionLocation();
            }

            public virtual void CheckPermissionLocation() =>
                NativeHelperService.Current.CheckPermissions(PermissionUtils.GetLocationPermissions(),
                    ViewModel.HandlePermissionsState, RequestEnableGpsCode);
        }

        class AlertLocationPermissionIos : AlertLocationPermissionAndroid
        {
            /// <summary>
            /// Set at the start of every check and cleared by OnAppearView before it checks again.
            /// Because that check sets the flag once more, every later appearance repeats the
            /// check.
            /// </summary>
            protected bool IsCheckAgainInAppear;

            public AlertLocationPermissionIos(AlertLocationPermissionViewModel viewModel) : base(viewModel)
            {
            }

            public override void AllowPermissionExecute() => CheckPermissionLocation();

           /// <summary>
           /// On the first denial the flag is stored and a dialog offering settings is shown. On
           /// any later denial, with the flag already stored, app settings open directly.
           /// </summary>
           public override async void CheckPermissionLocation()
            {
                IsCheckAgainInAppear = true;
                if (await PermissionUtils.RequestPermissionLocation())
                {
                    ViewModel.HandlePermissionsState(PermissionState.Granted);
                    return;
                }

                if (SharedCache.DontAllowLocation)
                {
                    NativeHelperService.Current.OpenAppSetting("");
                    return;
                }
                
                SharedCache.DontAllowLocation = true;
                ViewModel.ShowPermissionLocationFail(Strings.GpsNotEnabled);
            }

            public override void OnAppearView()
            {
                if (!IsCheckAgainInAppear)
                    return;
                IsCheckAgainInAppear = false;
                CheckPermissionLocation();
            }
        }

        /// <summary>
        /// Review variant: Allow is relabelled Next, and a denial falls back to the last saved
        /// location instead of showing a settings dialog.
        /// </summary>
        class AlertLocationPermissionIosReview : AlertLocationPermissionIos
        {
            public AlertLocationPermissionIosReview(AlertLocationPermissionViewModel viewModel) : base(viewModel)
            {
                ViewModel.AllowButton.Text = Strings.BtnNext;
                UpdatePermissionInfo();
            }

            /// <summary>
            /// Applies only after a denial has been recorded. Allow then books from the address
            /// captured now, the texts describe that address, and the terms link is hidden.
            /// </summary>
            private void UpdatePermissionInfo()
            {
                if (!SharedCache.DontAllowLocation)
                    return;

                var address = SharedCache.LastLocation;
                ViewModel.AllowButton.CommandExecute = () => ViewModel.UpdateToStartMainBooking(address);
                ViewModel.PermissionSettingTitle = Strings.PermissionEnterLocationTitle;
                ViewModel.PermissionSettings = address.FormattedAddress;
                ViewModel.IsAccountsTermOfUsedLink = false;
            }

            /// <summary>
            /// When permission is granted, it goes straight to StartMainBooking without using
            /// HandlePermissionsState.
            /// </summary>
            public override async void CheckPermissionLocation()
            {
                IsCheckAgainInAppear = true;
                if (await PermissionUtils.RequestPermissionLocation())
                {
                    ViewModel.StartMainBooking();
                    return;
                }

                SharedCache.DontAllowLocation = true;
                UpdatePermissionInfo();

                var lastAddress = SharedCache.LastLocation;
                ViewModel.UpdateToStartMainBooking(lastAddress);
            }

            public override void EnterLocation()
            {
                PageMap.ShowSearchAddressPage(new SearchAddressPageParams
                {
                    CurrentAddress = SessionStore.ActiveBooked.SrcAddress,
                    Source = SourceSearch.From,
                    Back = PageMap.Back,
                    HandleAddress = (address, textSearch) =>
                    {
                        // The address is saved only when its region is supported, so LastLocation
                        // keeps only addresses that passed the region check.
                        if (ViewModel.UpdateToStartMainBooking(address))
                            SharedCache.LastLocation = address;
                    }
                });
            }
        }

        #endregion

        /// <summary>
        /// Entry point for AllowButton; its command can be replaced by the review strategy.
        /// </summary>
        private void AllowPermissionExecute() => _locationPermission.AllowPermissionExecute();

        /// <summary>
        /// Entry point for CancelButton when there is no active booking.
        /// </summary>
        private void CancelPermissionExecute() => _locationPermission.EnterLocation();

        private async void ShowPermissionLocationFail(string msg)
        {
            _settingDialog ??= PairDialog.Get().SetMessage(msg).SetAcceptLabel(Strings.BtnSetting)
                .SetAcceptAction(_ => { NativeHelperService.Current.OpenAppSetting(""); });
            // If the dialog is already showing, nothing more is done, so repeated failures do not
            // stack dialogs.
            if (_settingDialog.IsShowing())
            {
                return;
            }

            // Other popups are closed first so the settings dialog is the only one on screen.
            await LfPopupPage.DismissAll();
            await _settingDialog.Show();
        }

        /// <summary>
        /// Starts location updates, closes the top popup, then navigates to main booking.
        /// </summary>
        private async void StartMainBooking()
        {
            LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
            await LfPopupPage.DismissAsync();
            PageMap.ToMainBooking();
        }

        /// <summary>
        /// Granted starts booking. Unknown waits 500 ms before showing the settings dialog. Any
        /// other state does nothing.
        /// </summary>
        private async void HandlePermissionsState(PermissionState state)
        {
            if (state == PermissionState.Granted)
            {
                StartMainBooking();
            }
            else if (state == PermissionState.Unknown)
            {
                await Task.Delay(500);
                ShowPermissionLocationFail(Strings.PermissionSettingsAlert);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when no supported region contains the address.
        /// Otherwise it stores the address and region on the active booking and navigates. The
        /// review strategy uses the result to decide whether to save the address.
        /// </summary>
        private bool UpdateToStartMainBooking(Address address)
        {
            var regionArea = SessionStore.ActiveBooked.GetSupportRegionByLocation(address.Lat, address.Lng);
            if (regionArea == null)
            {
                UnitDialog.Get().SetMessage(Strings.FooterNotSupportConfirm).ShowAsync();
                return false;
            }

            SessionStore.ActiveBooked.SrcAddress = new BaAddress(address);
            SessionStore.ActiveBooked.ActiveRegion = regionArea;
            StartMainBooking();
            return true;
        }
    }
}
