/*
 * Drives the driver-info stage of an active booking. It fills the driver, vehicle, address and
 * price display properties from the ActiveBooked store and picks which alert view sits above the
 * panel. It also wires commands for cancelling, meeting the car, finishing, calling the driver,
 * SOS and adding a second destination. SetContent fills everything and recentres the map, and
 * UpdateChangeData reacts to pushed events by switching to the finish state, refreshing the price
 * view or updating the estimate-time banner. The nested FinishButtonTimer owns the finish button's
 * enabled state and times its enabling from a start timestamp kept on the session booking.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.DriverInfoView;
using Shared.Business.Components.Home.ViewCar.TripInfoView;
using RouteAlertView = Shared.Business.Components.Home.ViewCar.DriverInfoView.RouteAlertView;
using OnlyPromotionAlert = Shared.Business.Components.Home.ViewCar.DriverInfoView.OnlyPromotionAlert;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.ViewCar
{
    /// <summary>
    /// Display strings for a price breakdown; every member is a plain settable string with no
    /// change notification.
    /// </summary>
    public class ViewCarPriceViewModel
    {

        public string Distance { get; set; }
        public string TotalPrice { get; set; }
        public string PromotionPrice { get; set; }
        public string Price { get; set; }
        public string TitlePrice { get; set; }
        public string TitlePromotion { get; set; }
    }

    public class DriverInfoFragmentViewModel : ViewCarFragmentViewModel
    {
        #region Properties

        public DelegateCommand CancelBookCommand { get; set; }
        public DelegateCommand NextViewCommand { get; set; }
        public DelegateCommand FinishViewCommand { get; set; }
        public DelegateCommand CallDriverCommand { get; set; }
        public DelegateCommand DetailDriverInfoCommand { get; set; }

        private string _driverName;
        private string _vehiclePlate;

        /// <summary>
        /// Finish starts hidden and driver info visible, so the finish button only appears once the
        /// DriverInfoToFinish event hides the driver info.
        /// </summary>
        private bool _isVisibleFinishButton = false,
            _isVisibleDriverInfo = true,
            _isVisibleDetailDriverInfo = false;

        private string _linkAvatar;
        private string _ratingNumber;
        private bool _isVisibleSecurity;
        private View _alertView;
        private string _vehicleKind;
        private bool _isVisibleAlertRoute;
        private EstimateTimeAlertView _topView;

        /// <summary>
        /// Read once from configuration in the constructor; changing the configuration later has no
        /// effect on an existing instance.
        /// </summary>
        private readonly bool _waitFinishBooking;
        private readonly bool _showNotifyByRoute;
        private readonly CarInfoConfig _carInfoConfig;

        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public string VehiclePlate
        {
            get => _vehiclePlate;
            set => SetProperty(ref _vehiclePlate, value);
        }

        public string VehicleKind
        {
            get => _vehicleKind;
            set => SetProperty(ref _vehicleKind, value);
        }


        public bool IsVisibleFinish
        {
            get => _isVisibleFinishButton;
            set => SetProperty(ref _isVisibleFinishButton, value);
        }

        public bool IsVisibleDriverInfo
        {
            get => _isVisibleDriverInfo;
            // Finish visibility is set to the inverse of driver-info visibility on every
            // assignment, even when the value is unchanged; with WAIT_FINISH_BOOKING on, finish is
            // forced back to hidden.
            set
            {
                SetProperty(ref _isVisibleDriverInfo, value);
                IsVisibleFinish = !value;
                if (_waitFinishBooking)
                {
                    IsVisibleFinish = false;
                }
            }
        }


        public bool IsVisibleDetailDriverInfo
        {
            get => _isVisibleDetailDriverInfo;
            set => SetProperty(ref _isVisibleDetailDriverInfo, value);
        }

        public string LinkAvatar
        {
            get => _linkAvatar;
            set => SetProperty(ref _linkAvatar, value);
        }


        public string RatingNumber
        {
            get => _ratingNumber;
            set => SetProperty(ref _ratingNumber, value);
        }

        public bool IsVisibleSecurity
        {
            get => _isVisibleSecurity;
            set => SetProperty(ref _isVisibleSecurity, value);
        }

        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand TapSosCommand { get; set; }
        public DelegateCommand SelectDstAddress2Command { get; set; }
        public DelegateCommand RemoveDstAddress2Command { get; set; }
        public DelegateCommand AddDstAddressCommand { get; set; }

        public View AlertView
        {
            get => _alertView;
            set => SetProperty(ref _alertView, value);
        }

        public EstimateTimeAlertView TopView
        {
            get => _topView;
            set => SetProperty(ref _topView, value);
        }
        /// <summary>
        /// Snapshot of vehicle and driver names taken at construction; later changes to
        /// ActiveBooked are not copied into it.
        /// </summary>
        protected LinkViewCarModel LinkViewCarModel { get; set; }
        public FinishButtonTimer FinishButtonProcess { get; set; }

        private IconTextViewModel _finishButton;
        public IconTextViewModel FinishButton
        {
            get => _finishButton;
            set => SetProperty(ref _finishButton, value);
        }

        #endregion

        /// <summary>
        /// Reads the configuration flags, binds each command to its handler, snapshots names and
        /// creates the finish-button timer whose button model the view binds to.
        /// </summary>
        public DriverInfoFragmentViewModel()
        {
            _waitFinishBooking = ConfigParam.GetBoolean("WAIT_FINISH_BOOKING");
            _showNotifyByRoute = ConfigParam.GetBoolean("SHOW_NOTIFY_BY_ROUTE");
            _carInfoConfig = ConfigParam.GetCarInfoConfig();
            TapMyLocationCommand = new DelegateCommand(TapMyLocation);
            TapSosCommand = new DelegateCommand(TapSosExecute);
            CancelBookCommand = new DelegateCommand(CancelBookExecute);
            NextViewCommand = new DelegateCommand(NextViewExecute);
            FinishViewCommand = new DelegateCommand(FinishViewExecute);
            CallDriverCommand = new DelegateCommand(CallDriverExecute);
            DetailDriverInfoCommand = new DelegateCommand(DetailDriverInfoExecute);
            SelectDstAddress2Command = new DelegateCommand(SelectDstAddress2);
            RemoveDstAddress2Command = new DelegateCommand(RemoveDstAddress2);
            // Null-conditional reads leave a field null when the booking has no vehicle or driver
            // info yet.
            LinkViewCarModel = new LinkViewCarModel
            {
                VehicleName = ActiveBooked.VehicleInfo?.VehicleName,
                VehiclePlate = ActiveBooked.VehicleInfo?.VehiclePlate,
                DriverName = ActiveBooked.DriverInfo?.Name
            };
            FinishButtonProcess = new FinishButtonTimer();
            // Shares the timer's own IconTextViewModel instance, so colour and enabled changes
            // made by the timer reach the bound view without reassigning this property.
            FinishButton = FinishButtonProcess.FinishButton;
        }

        /// <summary>
        /// Fills addresses and flags, then the driver details and the alert view; the camera move
        /// is posted to the main thread.
        /// </summary>
        protected override void SetContent()
        {
            FromAddress = string.Format(Strings.SrcAddressDisplay, UiUtils.GetDisplayAddress(ActiveBooked.SrcAddress));
            ToAddress = UiUtils.GetDisplayAddress(ActiveBooked.DstAddress);
            ToAddress2 = UiUtils.GetDisplayAddress(ActiveBooked.DstAddress2);
            // True only when no second destination exists; SelectDstAddress2 does nothing while
            // this is false.
            IsVisibleRight2 = string.IsNullOrEmpty(ToAddress2);
            var v = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY");
            IsVisibleSecurity = v.Emergency;
            UpdateContent();
            UpdatePrice();
            MainThread.BeginInvokeOnMainThread(() => { MapManager.MoveCenterCamera(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng); });
        }

        /// <summary>
        /// Closes any pending enable timer so it cannot fire after this view model is replaced.
        /// </summary>
        protected override void OnReplace(MainViewModel mainViewModel)
        {
            FinishButtonProcess?.OnReplace();
        }

        /// <summary>
        /// Flow: pick an address, show it and its marker, recheck price and promotion and refresh
        /// the alert view, then ask for confirmation; a confirmed choice is sent to the server, a
        /// rejected one is undone locally.
        /// </summary>
        private void SelectDstAddress2()
        {
            if (!IsVisibleRight2) return;
            SearchToAddress2(async (address) =>
            {
                ToAddress2 = UiUtils.GetDisplayAddress(address);
                MapManager.DrawEndMarker2((Models.Address)ActiveBooked.DstAddress2, address.Name);
                await CheckPriceAndSaleOffCode(PromotionActionType.NomalAddress,
                    (value) => { UpdatePrice(); });
                PageMap.Next(new ConfirmExtraToAddressPage(async (value) =>
                {
                    if (value) await CustAddAddress2();
                    else RemoveDstAddress2();
                }));
            });
        }

        /// <summary>
        /// async void so it can serve both as a command and as a plain callback; callers cannot
        /// await it. It clears the second destination from the store and the map, redraws the
        /// primary end marker and recomputes the price.
        /// </summary>
        private async void RemoveDstAddress2()
        {
            ActiveBooked.ResetDstAddress2();
            ToAddress2 = string.Empty;
            MapManager.ResetDstAddress2();
            MapManager.MoveCenterCamera((Models.Address)ActiveBooked.SrcAddress);
            MapManager.DrawEndMarker((Models.Address)ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, marker1);
            await CheckPriceAndSaleOffCode(PromotionActionType.NomalAddress,
                (value) => { UpdatePrice(); });
        }

        /// <summary>
        /// Sends the added destination to the server for the booked trip. With no network it shows
        /// a toast and stops; with no child price for the booked vehicle type it returns with no
        /// request and no message.
        /// </summary>
        private async Task CustAddAddress2()
        {
            if (!IsNetConnected())
            {
                Toast.Show(Strings.NotNetwork, ToastDuration.Long);
                return;
            }

            // Matches ChildPrices by CarType against the booked vehicle type id; its DriverPrice
            // becomes the trip price in the request.
            var vehiclePrice = ActiveBooked.ChildPrices?.Find((item) => item.CarType == ActiveBooked.VehicleType.VehicleId);
            if (vehiclePrice == null) return;
            var request = new CustChangeAddressRequest
            {
                BookId = ActiveBooked.BookCode,
                FromAddress = ActiveBooked.SrcAddress.ToAddressIndex(),
                ToAddress = ActiveBooked.DstAddress.ToAddressIndex(),
                OtherAddress = ActiveBooked.DstAddress2.ToAddressIndex(),
                TripPrice = vehiclePrice.DriverPrice,
                SaleOffCode = ActiveBooked.PromotionStore.Code,
                MoneySale = ActiveBooked.PromotionStore.MoneySale,
                ValueSaleOffCode = ActiveBooked.PromotionStore.PercentSale,
                Distance = ActiveBooked.DistanceAb,
                Note = ActiveBooked.Comment
            };

            await new CustChangeAddressController()
                .OnSubscribe(request)
                .OnComplete((response) =>
                {
                    // On a failed response the local second destination is rolled back; on success
                    // the add action is hidden so it cannot be added twice. The server message is
                    // shown in both cases.
                    if (!response.Status) RemoveDstAddress2();
                    else
                    {
                        IsVisibleRight2 = false;
                    }
                    Toast.Show(response.Message, ToastDuration.Long);
                });
            }

        /// <summary>
        /// Pads the map bottom by the panel height so the pickup point is not hidden under it, then
        /// recentres on the pickup point.
        /// </summary>
        protected override async void SizeChanged(double width, double height)
        {
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, HeightView));
            await MapManager.MoveCameraAsync(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
        }

        private void TapMyLocation()
        {
            MapManager.MoveCenterCamera(SessionStore.CurrentLocation);
        }


        private void TapSosExecute()
        {
            DriverInfoPopupViewModel.ReportEmergency(AlertEmergencyType.Alert,
                BookingUtils.ConvertBookedHistory2ScheduleOrder(ActiveBooked));
        }


        /// <summary>
        /// Returns true for every back press, with no other action.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// Index values not listed here are ignored.
        /// </summary>
        public override void UpdateChangeData(UpdateChangeIndex index, object o = default)
        {
            switch (index)
            {
                    // Removes the route line, hides driver info (which shows the finish button
                    // unless WAIT_FINISH_BOOKING is on) and starts the finish-button enabling
                    // logic.
                    case UpdateChangeIndex.DriverInfoToFinish:
                        ViewCarTcpProcess.ClearPolyline();
                        IsVisibleDriverInfo = false;
                        FinishButtonProcess.ProcessFinishBtn();
                        break;
                    case UpdateChangeIndex.DriverInfoUpdateVehicleInfo:
                        UpdatePrice();
                        break;
                    case UpdateChangeIndex.DriverInfoUpdateEstimateTime:
                        UpdateUpdateEstimateTime(o);
                        break;
            }
        }

        /// <summary>
        /// Clears the banner when the estimate-time feature is off or no value arrives. Otherwise
        /// it passes the value's string form to the banner, creating the banner only once and
        /// reusing it after that.
        /// </summary>
        protected virtual void UpdateUpdateEstimateTime(object o = default)
        {
            if (!_carInfoConfig.IsEstimateTime)
            {
                TopView = null;
                return;
            }

            if (o == null)
            {
                TopView = null;
                return;
            }

            EstimateTimeAlertView timeAlertView = TopView ?? (TopView = new EstimateTimeAlertView());
            timeAlertView.UpdateEstimateTime(o.ToString());
        }

        private void CancelBookExecute()
        {
            ViewCarTcpProcess.AskUserForCancel(_carInfoConfig);
        }

        protected virtual void NextViewExecute()
        {
            ViewCarTcpProcess.ConfirmMeetCar();
        }

        protected void FinishViewExecute()
        {
            // With no connection nothing else runs.
            if (!UiUtils.CheckConnection()) return;
            {
                Logger.Debug("FinishViewExecute =>>>", ActiveBooked.DriverInfo);
                // A booking with no driver info is treated as done, shows the success toast and
                // goes home instead of opening driver feedback.
                if (ActiveBooked.DriverInfo == null)
                {
                    Toast.Show(ActiveBooked.Resource.BookDoneSuccessful, ToastDuration.Long);
                    ViewCarTcpProcess.FinishSuccessBookingToHome();
                    return;
                }
                ViewCarTcpProcess.DriverFeedBack();
            }
        }

        /// <summary>
        /// Reads DriverInfo.Phone directly, so it requires driver info to be present.
        /// </summary>
        protected virtual void CallDriverExecute()
        {
            Utils.CallPhone(ActiveBooked.DriverInfo.Phone);
        }

        protected virtual async void DetailDriverInfoExecute()
        {
            // Only opens trip details while the detail link is shown; the booking is converted
            // into a schedule order for the page.
            if (!IsVisibleDetailDriverInfo) return;
            var v = BookingUtils.ConvertBookedHistory2ScheduleOrder(ActiveBooked);
            PageMap.Next(new TripInfoPage(v));
        }

        private void UpdateContent()
        {
            var ct = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY");
            // Visible only when both vehicle and driver info exist and either the vehicle has a
            // name or colour or any emergency, warning or share flag is on. For example, an empty
            // name with colour White and all flags off still gives true.
            IsVisibleDetailDriverInfo = ActiveBooked.VehicleInfo != null && ActiveBooked.DriverInfo != null &&
                                        (!string.IsNullOrWhiteSpace(ActiveBooked.VehicleInfo.VehicleName) ||
                                         !string.IsNullOrWhiteSpace(ActiveBooked.VehicleInfo.VehicleColor) ||
                                         ct.Emergency || ct.Warning ||
                                         ct.Share);
            // The session option picks the V2 layout, which uses the vehicle type name and
            // VehicleNo.
            if (SessionStore.Option.IsBelvoTro)
            {
                UpdateDriverDetailV2();
            }
            else
            {
                UpdateDriverDetail();
            }

            UpdateAvatarLink();
            RatingNumber = BookingUtils.FormatRating(ActiveBooked.DriverInfo?.Rating);
        }

        private void UpdateAvatarLink()
        {
            // Priority runs driver avatar, then vehicle image, then the default logo; each
            // candidate must pass IsValidImagePath.
            if (Utils.IsValidImagePath(ActiveBooked.DriverInfo?.AvatarLink))
            {
                if (ActiveBooked.DriverInfo != null) LinkAvatar = ActiveBooked.DriverInfo.AvatarLink;
            }
            else if (Utils.IsValidImagePath(ActiveBooked.VehicleInfo?.VehicleImage))
            {
                if (ActiveBooked.VehicleInfo != null) LinkAvatar = ActiveBooked.VehicleInfo.VehicleImage;
            }
            else
            {
                UpdateDefaultAvatarLink();
            }
        }

        protected virtual void UpdateDefaultAvatarLink()
        {
            LinkAvatar = Images.IcAboutLogo;
        }

        /// <summary>
        /// Leaves the fields unchanged if either info object is missing. Example: plate AB-123 and
        /// name Vios give "AB-123 - Vios", while an empty name gives the driver name instead.
        /// Colour White with 4 seats gives "White - 4" followed by the seats label; no colour gives
        /// the car-type label and seat count.
        /// </summary>
        protected virtual void UpdateDriverDetail()
        {
            var v = ActiveBooked.VehicleInfo;
            var d = ActiveBooked.DriverInfo;
            if (d == null || v == null) return;
            DriverName = !string.IsNullOrWhiteSpace(v.VehicleName)
                ? $"{v.VehiclePlate} - {v.VehicleName}"
                : $"{v.VehiclePlate} - {d.Name}";
            VehicleKind = !string.IsNullOrWhiteSpace(v.VehicleColor)
                ? $"{v.VehicleColor} - {v.SeatNumber} {Strings.SeatsNumber}"
                : $"{Strings.CarType}: {v.SeatNumber} {Strings.SeatsNumber}";
        }

        private void UpdateDriverDetailV2()
        {
            var v = ActiveBooked.VehicleInfo;
            var d = ActiveBooked.DriverInfo;
            if (d == null || v == null) return;
            // VehicleNo is trimmed before use; VehiclePlate below keeps a trailing " - "
            // separator.
            DriverName = $"{d.Name} - {v.VehicleNo.Trim()}";
            VehicleKind = !string.IsNullOrWhiteSpace(v.VehicleColor)
                ? $"{v.VehicleTypeName} - {v.VehicleColor}"
                : $"{v.VehicleTypeName} - {v.SeatNumber} {Strings.SeatsNumber}";
            VehiclePlate = $"{v.VehiclePlate} - ";
        }
        
        /// <summary>
        /// Without a route notice, AlertView is left as it was.
        /// </summary>
        private void ShowRoutAlert()
        {
            if (!_isVisibleAlertRoute)
            {
                return;
            }
            var routeAlertView = new RouteAlertView();
            routeAlertView.Update(ActiveBooked.Route.RouteOption.NotifyContent);
            AlertView = routeAlertView;
        }

        /// <summary>
        /// Gets the route flag so the promotion-only view can also reflect the route notice.
        /// </summary>
        private void ShowOnlyPromotion()
        {
            var onlyPromotionAlert = new OnlyPromotionAlert();
            onlyPromotionAlert.Update(_isVisibleAlertRoute);
            AlertView = onlyPromotionAlert;
        }

        private void ShowPrice()
        {
            // Gets the route flag, and the detail flag from the car-info config, for the price
            // view.
            var priceAlertView = new PriceAlertViewDriver(_carInfoConfig.IsVisibleDetail);
            priceAlertView.Update(_isVisibleAlertRoute);
            AlertView = priceAlertView;
        }

        /// <summary>
        /// Chooses the alert view. Route notice needs both non-blank notify content and
        /// SHOW_NOTIFY_BY_ROUTE. No vehicle info gives the route alert. A discount with a total of
        /// zero or less gives promotion-only. Any other total of zero or less gives the route
        /// alert, and a positive total gives the price view. Example: MoneySale 20000 with
        /// TotalMoney 0 gives promotion-only. The discount check must stay before the plain
        /// zero-total check, or it would never be reached.
        /// </summary>
        protected virtual void UpdatePrice()
        {
            _isVisibleAlertRoute =
                !string.IsNullOrWhiteSpace(ActiveBooked.Route?.RouteOption
                    ?.NotifyContent) && _showNotifyByRoute;
            if (ActiveBooked.VehicleInfo == null)
            {
                ShowRoutAlert();
                return;
            }

            if ((ActiveBooked.VehicleInfo.MoneySale > 0 || ActiveBooked.VehicleInfo.PercentSale > 0) &&
                ActiveBooked.VehicleInfo.TotalMoney <= 0)
            {
                ShowOnlyPromotion();
                return;
            }

            if (ActiveBooked.VehicleInfo.TotalMoney <= 0)
            {
                ShowRoutAlert();
                return;
            }

            ShowPrice();
        }

        /// <summary>
        /// Holds the finish button's state and the delayed enabling; reads the booking straight
        /// from SessionStore rather than from the outer view model.
        /// </summary>
        public class FinishButtonTimer
        {
            private Timer _finishButtonTimer;
            public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
            public IconTextViewModel FinishButton { get; set; } = new IconTextViewModel();

            /// <summary>
            /// MinFinishAbleTime is treated as seconds and turned into milliseconds. The button is
            /// enabled at once if the trip already allows ending or the delay is zero or less.
            /// </summary>
            public void ProcessFinishBtn()
            {
                var timeFinishAble = ConfigParam.GetCarInfoConfig().MinFinishAbleTime;
                if (ActiveBooked.GetTripStatus(BookStatus.AllowEndTrip) || timeFinishAble <= 0)
                {
                    EnableFinishBtn();
                }
                else
                {
                    ProcessAllowFinishBtn(timeFinishAble * 1000);
                }
            }

            /// <summary>
            /// The first call stamps the start time on the booking, and later calls reuse it so the
            /// delay is not restarted. Remaining = start + delay - now; for example a 60000 ms
            /// delay started 20000 ms ago leaves 40000 ms.
            /// </summary>
            private void ProcessAllowFinishBtn(int delayTime)
            {
                if (ActiveBooked.PassengerShareDelayTimer == 0L)
                {
                    ActiveBooked.SetPassengerShareDelayTimer(DateTime.Now.CurrentMillis());
                }

               var timeCount = ActiveBooked.PassengerShareDelayTimer + delayTime - DateTime.Now.CurrentMillis();

                // A negative remainder means the delay has passed; one above the delay means the
                // start lies in the future. Both are clamped to zero, which enables the button at
                // once.
                if (timeCount < 0 || timeCount > delayTime) timeCount = 0;

                if (timeCount > 0)
                {
                    DisableFinishBtn();
                    // The timer is kept so StopTimer and OnReplace can close it before it fires.
                    _finishButtonTimer = new Timer().PostDelayed(EnableFinishBtn, Convert.ToInt32(timeCount));
                }
                else
                    EnableFinishBtn();
            }

            private void DisableFinishBtn()
            {
                FinishButton.BgColor = Color.Gray;
                FinishButton.IsEnable = false;
            }

            public void EnableFinishBtn()
            {
                // Marks the trip as allowing end, so any later ProcessFinishBtn call enables the
                // button at once. When run by the timer, it also closes that timer after it fires.
                ActiveBooked.SetTripStatus(BookStatus.AllowEndTrip, true);
                FinishButton.IsEnable = true;
                FinishButton.BgColor = Colors.Primary;
                StopTimer();
            }

            public void StopTimer()
            {
                _finishButtonTimer?.Close();
            }

            /// <summary>
            /// Called through the outer OnReplace; closes the timer the same way StopTimer does.
            /// </summary>
            public void OnReplace()
            {
                _finishButtonTimer?.Close();
            }
        }
    }
}
