/*
 * Runs the home booking page as a host that puts one child fragment view model into StepContent at
 * a time. It forwards lifecycle, location, camera, connectivity, back-press and activity-result
 * events to whichever fragment is active. MapManager must be set, as UpdateMapInfo does, before
 * OnCreateView runs, because OnCreateView subscribes to its map's camera events. OnCreateView
 * first clears a booking that a pending notification marks as finished. NavigateFragment then
 * picks the view-car, confirm or booking fragment from the active booking and a flag stored in
 * ParameterStore.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Core.Binary;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Network;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage.Constant;
using Shared.Business.Components.Home.Main.Fcm;

namespace Shared.Business.Components.Home.Main
{
    public class BookingPageViewModel : ViewModel, IPageViewModel
    {
        public HeaderHomeViewModel Header { get; set; }

        private MainGrid _stepContent;

        public MainGrid StepContent
        {
            get => _stepContent;
            set => SetProperty(ref _stepContent, value);
        }

        public HomeTopAlert HomeTopAlert { get; set; }

        public MainViewModel ActiveFragmentViewModel { get; set; }

        public NextFragment NextFragment { get; }

        public MapManager MapManager { get; set; }

        public double MapZoom { get; set; }

        public ViewCarTcpProcess ViewCarTcpProcess { get; set; }

        /// <summary>
        /// Reads SessionStore on every access, so it reflects whichever booking the session holds
        /// at that moment.
        /// </summary>
        protected ActiveBookedStore ActiveBooked
        {
            get => SessionStore.ActiveBooked;
        }

        /// <summary>
        /// Set for two seconds after the first back press that nothing else handles. While it is
        /// set, BackButtonPressed returns false instead of showing the toast again.
        /// </summary>
        private bool _isExitApp;

        public BookingPageProperty Property { get; set; }

        public BookingPageViewModel()
        {
            Property = new BookingPageProperty().Init();
            InitHeaderHomeViewModel();
            
            // These location callbacks are assigned rather than added, so the most recently
            // constructed page model replaces any earlier handlers.
            LocationUpdateChanged.Current.GpsConnectionState = OnGpsConnectionState;
            LocationUpdateChanged.Current.OnLocationChanged = position =>
            {
                ActiveFragmentViewModel?.GetActionLocationChanged()?.Invoke(position);
            };
            HomeTopAlert = new HomeTopAlert()
            {
                BgColor = Color.Black,
                TextColor = Color.White,
                IsVisible = false
            };
            NextFragment = PageMap.NavigationNextPage.GetBookNextFragment(this);
        }

        protected virtual void InitHeaderHomeViewModel()
        {
            Header = new HeaderHomeViewModel()
            {
                Title = Strings.AppName,
                OnBackPressed = () =>
                {
                    OnBackButtonPressed();
                }
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            UiUtils.UpdateToken();
            // Waits for any open popup to close before network, store and navigation setup
            // continue. Callers do not wait for this, since the method is async void.
            await LfPopupPage.DismissAsync();

            RegisterEnableNetWork();

            MainStore.Init();

            // Removing the handler before adding it keeps exactly one camera-idle handler, even
            // when OnCreateView runs more than once.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled;
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;

            if (!string.IsNullOrWhiteSpace(ActiveBooked.BookCode))
            {
                string bookId = NotificationRecvUtils.GetBookId(CoreStore.Current.NotificationEventArgs);
                // A null id skips the reset. Otherwise a case-insensitive match under the current
                // culture counts the booking as finished, so the session booking state is reset
                // and the booking history rows are deleted.
                if (bookId != null && ActiveBooked.BookCode.Equals(bookId, StringComparison.CurrentCultureIgnoreCase))
                {
                    ActiveBooked.ResetWhenFinishBooking();
                    BookedHistoryDao.DeleteAll();
                }
            }

            NavigateFragment();
        }

        private void NavigateFragment()
        {
            // An active booking takes priority over any stored fragment flag, and in that case the
            // flag stays in ParameterStore.
            if (ActiveBooked.HasBook())
            {
                ShowViewCarFragment();
                return;
            }

            var fragmentMap =
                ParameterStore.Get<FragmentMap>(ParameterStoreKey.FragmentBookingView, false);

            // ViewCar is checked before ConfirmHome, so a map carrying both flags shows the
            // view-car fragment. Either flag is removed once used, while any other value stays
            // stored and leads to the booking fragment.
            if (fragmentMap.IsFlag(FragmentMap.ViewCar))
            {
                ParameterStore.Remove<FragmentMap>(ParameterStoreKey.FragmentBookingView);
                ShowViewCarFragment();
            }
            else if (fragmentMap.IsFlag(FragmentMap.ConfirmHome))
            {
                ParameterStore.Remove<FragmentMap>(ParameterStoreKey.FragmentBookingView);
                ShowConfirmFragment(fragmentMap);
            }
            else
            {
                ShowBookingFragment();
            }
        }

        private void ShowViewCarFragment()
        {
            // Goods-order trips switch to the delivery route first; otherwise the current route is
            // kept.
            if (ActiveBooked.IsGoodsOrderTrip)
            {
                NextFragment.SetDeliveryRoute(this);
            }
            NextFragment.ShowViewCarFragment(this);
        }

        private void ShowConfirmFragment(FragmentMap fragmentMap)
        {
            NextFragment.SetTaxiRoute(this);
            // The History flag selects the NewHome trip source; without it the trip starts as
            // Start.
            var fgParam = new BookingFragmentParam(
                fragmentMap.IsFlag(FragmentMap.History)
                    ? BookingFragmentByTrip.NewHome
                    : BookingFragmentByTrip.Start);
            var param = new ConfirmFragmentParam
            {
                BackToDashboard = true
            };
            NextFragment.ShowConfirmFragment(fgParam, param);
        }

        protected virtual void ShowBookingFragment()
        {
            // When no route is set but the source address has a usable location, the booking is
            // refreshed from those coordinates before a route is chosen.
            if (ActiveBooked.Route == null && ActiveBooked.SrcAddress != null &&
                ActiveBooked.SrcAddress.IsAvailableLocation())
            {
                ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            }

            if (RouteUtils.IsDelivery)
            {
                NextFragment.SetDeliveryRoute(this);
            }
            else
            {
                NextFragment.SetTaxiRoute(this);
            }
            NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.Start));
        }

        protected async void CheckPopupNews()
        {
            await UiUtils.CheckPopupNews();
        }

        public void UpdateMapInfo(MapView mapView)
        {
            var zoomMap = ConfigParam.GetZoomMap();
            // Zoom is taken per platform from config. SrcAddress must be non-null here, because
            // its coordinates are read without a check.
            MapZoom = (Utils.iOS ? zoomMap.iOS : zoomMap.Android);
            mapView.InitialPosition =
                new Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            mapView.InitialZoom = MapZoom;

            MapManager = mapView.MapManager;

            var bookingPageConfig = ConfigParam.GetBookingPageConfig();
            MapManager.SetMyLocationEnabled(bookingPageConfig.IsMyLocationEnabled);
        }

        public override void AfterNewNavigationPage()
        {
            // The notification runs on the main thread. Only UpdateSenderFee notifications open
            // the history page.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                NotificationRecvUtils.Load(CoreStore.Current.NotificationEventArgs, true, (type, _) =>
                {
                    if (type == NotificationType.UpdateSenderFee)
                    {
                        PageMap.ShowHistoryPage();
                    }
                });
            });
        }

        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            // Camera events without a position are ignored.
            if (e?.Position == null)
            {
                return;
            }

            ActiveFragmentViewModel?.GetCameraIdledEvent()?.CameraIdled(e.Position);
        }

        private void RegisterEnableNetWork()
        {
            Connectivity.ConnectivityChanged += (object sender, ConnectivityChangedEventArgs args) =>
            {
                ConnectivityChanged(args.NetworkAccess.Convert());
            };

            // At startup only non-Internet states are reported. When Internet is available, the
            // alert keeps its initial state until a change event arrives.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ConnectivityChanged(Connectivity.NetworkAccess.Convert());
            }
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            // Location status is refreshed on every appearance, before the fragment hears of it.
            HomeTopAlert.UpdateLocationStatus(FuseLocationService.Current.ClientStatus);
            ActiveFragmentViewModel?.OnAppearView();
        }

        public override void OnDisappearView()
        {
            // Teardown order mirrors OnAppearView: the fragment is notified first, then the base.
            ActiveFragmentViewModel?.OnDisappearView();
            base.OnDisappearView();
        }

        public void ConnectivityChanged(NetworkStatus state)
        {
            Logger.WriteFile($"Trạng thái kết nối trên thiets bị ConnectivityChanged: {state}");
            HomeTopAlert.UpdateEnableNetState(state);
            // Every state other than On is treated as disabled.
            if (state == NetworkStatus.On)
            {
                ActiveFragmentViewModel?.GetNetworkConnectionState()?.OnEnableNetState();
            }
            else
            {
                ActiveFragmentViewModel?.GetNetworkConnectionState()?.OnDisableNetState();
            }
        }

        public void OnGpsConnectionState(int what, FuseLocationStatus status)
        {
            // Repeated statuses are dropped, so the alert and the fragment only hear actual
            // changes.
            if (MainStore.FuseLocationConnection == status) return;
            MainStore.FuseLocationConnection = status;
            HomeTopAlert.UpdateLocationStatus(status);
            ActiveFragmentViewModel?.OnGpsConnectionState(what, status);
        }
        
        public override bool OnBackButtonPressed()
        {
            Logger.Debug($"{GetType().Name} == OnBackButtonPressed");
            
            // The header gets the first chance to consume the press, then the active fragment,
            // then the exit toast.
            if (Header.TapBackButtonPressed())
            {
                return true;
            }

            return BackButtonPressed();
        }
        
        public bool BackButtonPressed()
        {
            if (ActiveFragmentViewModel is { } &&
                ActiveFragmentViewModel.BackButtonPressed())
            {
                return true;
            }
            
            if (!_isExitApp)
            {
                ShowAlertWhen2Back();
                // ShowAlertWhen2Back has just set the flag, so the first unhandled press returns
                // true. A second press within two seconds reaches the final return false.
                return _isExitApp;
            }

            return false;
        }

        private void ShowAlertWhen2Back()
        {
            Toast.Show(Strings.ExitAppAlert, ToastDuration.S2000);

            _isExitApp = true;
            // The flag clears after 2000 ms, the same length as the S2000 toast.
            new System.Timers.Timer().PostDelayed(() => { _isExitApp = false; }, 2000);
        }


        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ActiveFragmentViewModel?.OnActivityResult(requestCode, resultCode, data);
        }

        public void ShowView(MainGrid grid, Action<MainViewModel> onLoadedView = null)
        {
            try
            {
                // The outgoing fragment is told it is being replaced before the new binding
                // context becomes active. The header is only hidden here and is not shown again
                // for fragments that want one.
                ActiveFragmentViewModel?.OnReplace();
                ActiveFragmentViewModel = grid.BindingContext.CastObject<MainViewModel>();
                ActiveFragmentViewModel.OnLoadedView = onLoadedView;

                ActiveFragmentViewModel.BookingPageViewModel = this;

                if (!ActiveFragmentViewModel.IsVisibleHeader())
                {
                    Header.SetHideHeader();
                }

                StepContent = grid;
                // The fragment's ControllerId is copied onto the grid as an int.
                StepContent.ControllerId = (int) ActiveFragmentViewModel.ControllerId;
                ActiveFragmentViewModel?.OnAttachView();
            }
            catch (Exception e)
            {
                // The error is logged and rethrown, so an attach failure still reaches the caller.
                Logger.Debug("ShowView Attach Exception=>>", e.Message);
                throw;
            }
        }

        public void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {
            // Data updates reach only the active fragment and are dropped when none is attached.
            ActiveFragmentViewModel?.UpdateChangeData(index, o);
        }
    }
}
