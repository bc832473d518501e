/*
 * Runs one booking attempt over TCP, from connecting and logging in through waiting for a car,
 * tracking it on the map, and the end states (caught, done, cancelled, or retried). Incoming
 * messages pass through SendMessageToMainThread, which drops everything except RELOGIN_ACK while a
 * relogin is running, and then ProcessReceivedMessage routes each message type to its Do* handler.
 * Handlers share two things: the MMessageStatus flags, which record which message types have
 * already been handled, and the ActiveBooked session store, which holds the booking and is saved
 * through BookedHistoryDao. The usual order is: constructor, Start, ProcessConnection,
 * TcpConnectSuccess, ProcessLogin, LOGIN_ACK, ProcessInitBook, INITBOOK_ACK, ProcessWaitCarInfo,
 * then CARS_INFO and the invite or catch messages. Two nested helpers cache the popups and hold
 * the behaviour that differs between passenger and goods trips.
 */
using Rg.Plugins.Popup;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Common;
using Shared.Business.Components.General;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Config;
using Shared.Business.Constant;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Common;
using Shared.Connect.Constant;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.Log;
using Shared.Core.Network;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    /// <summary>
    /// Ties the booking state machine to the map, the dialogs and the timers, with one process
    /// object per pending request; CancelProcess stops all of them together.
    /// </summary>
    public class ViewCarTcpProcess : ViewCarRecvMessage
    {
        /// <summary>
        /// Created in TcpConnectSuccess and cancelled when LOGIN_ACK or RELOGIN_ACK arrives or in
        /// CancelProcess. It is never set back to null, so later ?.Cancel calls land on the old
        /// instance.
        /// </summary>
        private ProcessLogin ProcessLogin { get; set; }

        /// <summary>
        /// Created once in the constructor. Its IsReLogin flag decides whether incoming messages
        /// other than RELOGIN_ACK are dropped.
        /// </summary>
        private ProcessReLogin ProcessReLogin { get; }

        private ProcessInitBook ProcessInitBook { get; set; }

        private ProcessConnection ProcessConnection { get; set; }

        /// <summary>
        /// Chosen in the constructor from the tracking config's IsUse flag. It gets each vehicle
        /// position update while CurrentLocation still holds the previous value.
        /// </summary>
        private TrackingProcessNotUse TrackingProcess { get; set; }

        private readonly bool _isCancelBookOnDispatching;

        /// <summary>
        /// 15 * 60 * 1000 = 900000 ms. When a relogin reports a failed trip and
        /// ActiveBooked.UpdatedDate is older than this, the booking is cancelled instead of
        /// replayed.
        /// </summary>
        private const int TimeOutReLogin = 15 * 60 * 1000;

        /// <summary>
        /// Started after a successful init-book ack. Car info, a new init-book ack, relogin and
        /// CancelProcess all cancel it, so its timeout only counts while the app is waiting for the
        /// first car.
        /// </summary>
        private ProcessWaitCarInfo ProcessWaitCarInfo { get; set; }

        /// <summary>
        /// Fallback of 3 * 60 * 1000 = 180000 ms, used when the init-book ack sends a
        /// TimeOutSeconds of zero.
        /// </summary>
        private const int TimeOutWaitingCarInfo = 3 * 60 * 1000;

        /// <summary>
        /// Holds the client-cancel request started by CancelBookTaxi. It is cancelled and cleared
        /// when the cancel ack arrives in DoClientCancelMessage.
        /// </summary>
        public CountDownTimer ProcessClientCancel { get; set; }

        /// <summary>
        /// Set by SentDriverMissedMessage. If it is still non-null when a relogin ack arrives, the
        /// ack body is skipped and the driver-missed request is sent again.
        /// </summary>
        private ProcessWaitDriverMissed ProcessWaitDriverMissed { get; set; }

        /// <summary>
        /// Cancelled and cleared on COMMAND_ACK and in CancelProcess.
        /// </summary>
        private ProcessCommandInfo ProcessCommandInfo { get; set; }

        /// <summary>
        /// True when Start finds the booking is not in its start state, which means an existing
        /// trip is being resumed. While true, relogin and cancel paths skip retries and most
        /// dialogs. It is cleared by Reset and when relogin brings back car info.
        /// </summary>
        private bool IsRestartAppReLogin { get; set; }

        /// <summary>
        /// Distance in metres read from MAX_DISTANCE_FOR_INVITE. DrawVehicles and ConfirmMeetCar
        /// compare the vehicle-to-pickup distance against it.
        /// </summary>
        private readonly int _maxDistanceForInvite;

        /// <summary>
        /// Counts relogin failures that were not wrong-password failures. IsAbleToFailReLogin needs
        /// at least 3, so the first three failures only raise it to 1, 2 and 3, and the fourth one
        /// ends the booking. A usable relogin ack or DisconnectAll resets it to zero.
        /// </summary>
        private int _numberOfFailReLogin;

        /// <summary>
        /// Work held back until CARS_INFO has been handled, keyed by message type, so there is at
        /// most one pending action per type. DoCarsInfoMessage runs and clears it, and Reset
        /// replaces it.
        /// </summary>
        private IDictionary<BaMessageType, Action> ActionQueues { get; set; }

        /// <summary>
        /// Records whether each message type has been handled for this attempt. IsMessage treats a
        /// missing key as false. Reset replaces the dictionary with an empty one before a retry.
        /// </summary>
        private IDictionary<BaMessageType, bool> MMessageStatus { get; set; }

        /// <summary>
        /// True when the user has been caught after the car was caught. DrawVehicles recomputes it
        /// from both flags. While true, DoInviteMessage does nothing and MoveCar follows the device
        /// location instead of the vehicle.
        /// </summary>
        private bool _isViewCustomer;

        public BookingPageViewModel BookingPageViewModel { get; set; }

        /// <summary>
        /// Built for each newly drawn vehicle marker in DrawVehicleMarker. The MoveCar paths
        /// animate through it, and GoToHomePage stops it.
        /// </summary>
        private MarkerAnimation _markerAnimation;

        /// <summary>
        /// MODULE_BOOKING_CAR config flag. When true, catching the car keeps the trip in ViewCar
        /// and a finished relogin uses the car path. When false, catching the car ends the trip as
        /// done.
        /// </summary>
        private readonly bool _moduleBookingCar;

        private bool IsReLoginSuccess { get; set; }

        #region MapManager

        /// <summary>
        /// Read through the view model, so it only works once BookingPageViewModel has been
        /// assigned, which the constructor does first.
        /// </summary>
        protected internal MapManager MapManager => BookingPageViewModel.MapManager;

        /// <summary>
        /// Finds map pins whose label matches the current vehicle plate, ignoring case. It returns
        /// null when the map has no marker list and an empty list when there is no vehicle info
        /// yet. DrawVehicleMarker labels its pin with the plate, which is what lets this lookup
        /// find it again.
        /// </summary>
        private List<Pin> GetVehicleMarker() =>
            MapManager.Markers?.FindAll(pin =>
                ActiveBooked.VehicleInfo != null && !string.IsNullOrWhiteSpace(pin.Label) &&
                pin.Label.Equals(ActiveBooked.VehicleInfo.VehiclePlate, StringComparison.InvariantCultureIgnoreCase));

        #endregion MapManager

        /// <summary>
        /// Read from the session store on every access, so it always reflects the current booking's
        /// resource strings.
        /// </summary>
        private TripResource NextRouteConfig => SessionStore.ActiveBooked.Resource;

        public ViewCarTcpDialog ViewCarDialog { get; set; }

        /// <summary>
        /// Fixed in the constructor from ActiveBooked.IsGoodsOrderTrip. It supplies the
        /// trip-type-specific invite, no-car and order-info behaviour.
        /// </summary>
        private readonly ViewCarTcpProcessByPeople _viewCarTcpProcessByTripType;

        /// <summary>
        /// Read once from config in the constructor. The nested trip-type helpers also read it, for
        /// example to check AllowMeetCar or IsAgainOrder.
        /// </summary>
        public readonly CarInfoConfig CarInfoConfig;

        /// <summary>
        /// Keys for the popups that ViewCarTcpDialog caches, so each kind is built once and reused.
        /// </summary>
        public enum ViewCarTcpDialogKey
        {
            BookInviteDescription = 1,
            BookInviteDescriptionOrderNotBookAgain = 2,
            BookMeetCarConfirm = 3
        }

        /// <summary>
        /// Caches popups by key. Showing the same kind of dialog again reuses the instance built
        /// first until Clear is called from GoToHomePage, so text formatted at the first build
        /// stays the same for later shows.
        /// </summary>
        public class ViewCarTcpDialog
        {
            readonly ViewCarTcpProcess _tcpProcess;
            private readonly Dictionary<ViewCarTcpDialogKey, AbstractPopup> _dictionary;

            TripResource NextRouteConfig => SessionStore.ActiveBooked.Resource;
            protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            public ViewCarTcpDialog(ViewCarTcpProcess tcpProcess)
            {
                _tcpProcess = tcpProcess;
                _dictionary = new Dictionary<ViewCarTcpDialogKey, AbstractPopup>();
            }

            /// <summary>
            /// Stores the popup before showing it, so a later Get returns this instance. A null
            /// popup is neither stored nor shown.
            /// </summary>
            async Task ShowOnly(ViewCarTcpDialogKey key, AbstractPopup popup)
            {
                if (popup == null) return;
                _dictionary.Put(key, popup);
                await popup.ShowOnly();
            }

            /// <summary>
            /// Paired with ?? at the call sites, so a key that has not been cached yet leads to a
            /// new dialog being built.
            /// </summary>
            AbstractPopup Get(ViewCarTcpDialogKey key) => _dictionary.TryGet(key);

            /// <summary>
            /// The cancel button asks for a new booking: it closes every popup and then calls
            /// SentRetryBooking. The accept button confirms the meeting through HasMeetCar. Tapping
            /// the background does not close it, so the user has to choose.
            /// </summary>
            public async Task ShowBookInviteDescription()
            {
                var dialog = Get(ViewCarTcpDialogKey.BookInviteDescription) ?? PairDialog.Get()
                    .SetMessage(NextRouteConfig.BookInviteDescription)
                    .SetCancelLabel(Core.Resources.Strings.BookButtonNew)
                    .SetCancelAction(async _ =>
                    {
                        await LfPopupPage.DismissAll();
                        _tcpProcess.SentRetryBooking();
                    }).SetAcceptLabel(NextRouteConfig.BookButtonMeetCar)
                    .SetAcceptAction(_ => { _tcpProcess.HasMeetCar(); })
                    .SetCloseWhenBackgroundIsClicked(false);

                await ShowOnly(ViewCarTcpDialogKey.BookInviteDescription, dialog);
            }

            /// <summary>
            /// Used for goods orders that cannot be booked again. The cancel button closes all
            /// popups and phones the driver, whose number may be null if driver info is missing.
            /// The accept button still confirms the meeting.
            /// </summary>
            public async Task ShowBookInviteDescriptionOrderNotBookAgain()
            {
                var dialog = Get(ViewCarTcpDialogKey.BookInviteDescriptionOrderNotBookAgain) ?? PairDialog.Get()
                    .SetMessage(Core.Resources.Strings.BookInviteDescriptionOrderNotBookAgain)
                    .SetCancelLabel(Core.Resources.Strings.BtnCallDriver)
                    .SetCancelAction(async _ =>
                    {
                        await LfPopupPage.DismissAll();
                        Utils.CallPhone(ActiveBooked.DriverInfo?.Phone);
                    }).SetAcceptLabel(NextRouteConfig.BookButtonMeetCar)
                    .SetAcceptAction(_ => { _tcpProcess.HasMeetCar(); })
                    .SetCloseWhenBackgroundIsClicked(false);

                await ShowOnly(ViewCarTcpDialogKey.BookInviteDescriptionOrderNotBookAgain, dialog);
            }

            /// <summary>
            /// The message is formatted with the vehicle number, so VehicleInfo must be set. The
            /// cancel button has no action and only closes the popup. Accept confirms the meeting.
            /// ConfirmMeetCar shows this when the car still looks far away.
            /// </summary>
            public async Task ShowBookMeetCarConfirm()
            {
                var dialog = Get(ViewCarTcpDialogKey.BookMeetCarConfirm) ?? PairDialog.Get()
                    .SetMessage(string.Format(NextRouteConfig.BookMeetCarConfirm, ActiveBooked.VehicleInfo.VehicleNo))
                    .SetCancelLabel(Core.Resources.Strings.BtnCancel)
                    .SetAcceptLabel(Core.Resources.Strings.DialogConfirmMeetCarYes)
                    .SetAcceptAction(_ => { _tcpProcess.HasMeetCar(); });

                await ShowOnly(ViewCarTcpDialogKey.BookMeetCarConfirm, dialog);
            }

            /// <summary>
            /// Closes every popup first, even when the new dialog then turns out to be suppressed.
            /// Any unit dialog within 10 seconds of the last login-fail stamp is skipped, and only
            /// login-fail popups set that stamp. For example, a login-fail popup at second 100
            /// stamps 100, a dialog at 105 is dropped, and one at 111 is shown. The method is async
            /// void, so callers carry on without waiting.
            /// </summary>
            public async void ShowUnitDialog(string msg, Action action = null, string textButton = null, PopupTypeEnum popupId = PopupTypeEnum.Default)
            {
                await LfPopupPage.DismissAll();
                if (DateTimeExtender.CurrentSeconds(DateTime.Now) - SessionStore.Current.TimeShowDialog <= 10) return;
                if (popupId == PopupTypeEnum.PopupLoginFail)
                {
                    SessionStore.Current.TimeShowDialog = DateTimeExtender.CurrentSeconds(DateTime.Now);
                }

                await UnitDialog.Get().SetMessage(msg)
                    .SetAcceptAction(_ => action?.Invoke()).SetCloseWhenBackgroundIsClicked(false)
                    .SetAcceptLabel(textButton ?? Core.Resources.Strings.BtnOk).Show();
            }

            /// <summary>
            /// Drops every cached popup, so the next request builds a new one with current text.
            /// </summary>
            public void Clear()
            {
                _dictionary.Clear();
            }
        }

        /// <summary>
        /// Passenger-trip behaviour, also the base for goods trips. Each virtual member is a point
        /// where ViewCarTcpProcessByGoods replaces or extends the default.
        /// </summary>
        public class ViewCarTcpProcessByPeople
        {
            protected ViewCarTcpProcess TcpProcess { get; set; }

            protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            public ViewCarTcpProcessByPeople(ViewCarTcpProcess tcpProcess)
            {
                TcpProcess = tcpProcess;
            }

            /// <summary>
            /// Read through the owning process on each access, so it picks up whatever dialog
            /// helper the process holds at that moment.
            /// </summary>
            protected ViewCarTcpDialog ViewCarDialog => TcpProcess.ViewCarDialog;

            protected CarInfoConfig CarInfoConfig => TcpProcess.CarInfoConfig;

            public virtual bool IsOrderTrip() => false;

            /// <summary>
            /// Hands the no-car case to the shared navigation popup, passing the process so the
            /// popup can act on the booking.
            /// </summary>
            public virtual async void ShowCancelBookingWhenNoCar(string str)
            {
                await PageMap.NavigationNextPage.ShowNoCarPopup(TcpProcess, str);
            }

            /// <summary>
            /// Passenger trips ignore order-trip info; the goods subclass handles it.
            /// </summary>
            public virtual void DoOrderTripInfoMessage(OrderTripMessage2118 message)
            {

            }

            /// <summary>
            /// Passenger trips carry no shipping mark, so the init-book ack's mark is dropped here.
            /// </summary>
            public virtual void AppendShippingMark(string shippingMark)
            {

            }

            /// <summary>
            /// When config allows meeting the car, the meeting is confirmed at once with no prompt.
            /// Otherwise the user is asked to meet the car or book again.
            /// </summary>
            public virtual async void ShowDialogBookInvite()
            {
                if (CarInfoConfig.AllowMeetCar)
                {
                    TcpProcess.HasMeetCar();
                    return;
                }

                await ViewCarDialog.ShowBookInviteDescription();
            }
        }

        /// <summary>
        /// Goods-order behaviour: order info updates the stored OrderTrip, and the no-car and
        /// invite flows offer order-specific choices.
        /// </summary>
        public class ViewCarTcpProcessByGoods : ViewCarTcpProcessByPeople
        {
            /// <summary>
            /// Read through the session store each time, so updates land on the current booking's
            /// order.
            /// </summary>
            private OrderTrip OrderTrip => ActiveBooked.OrderTrip;

            public ViewCarTcpProcessByGoods(ViewCarTcpProcess tcpProcess) : base(tcpProcess)
            {
            }

            public override bool IsOrderTrip() => true;

            /// <summary>
            /// Closes all popups and then offers three choices. Dismiss goes back to the dashboard.
            /// Back turns the booking into a schedule order, opens the order confirmation and
            /// leaves the view-car screen. New retries the booking in place. The background cannot
            /// close it.
            /// </summary>
            public override async void ShowCancelBookingWhenNoCar(string str)
            {
                await LfPopupPage.DismissAll();

                await TripleDialog.Get().SetCloseWhenBackgroundIsClicked(false).SetMessage(str).SetAskLabel(Core.Resources.Strings.BtnDismiss)
                    .SetAskAction(_ => TcpProcess.ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackToDashboardViewCarWhenNoCar))
                    .SetCancelLabel(Core.Resources.Strings.BtnBack)
                    .SetCancelAction(_ =>
                    {
                        // Both parameters are stored before ShowBookTaxiFragmentByNoCar runs, so
                        // they are in ParameterStore by the time navigation starts.
                        ParameterStore.Set(ParameterStoreKey.OldOrder,
                            BookingUtils.ConvertBookedHistory2ScheduleOrder(ActiveBooked));

                        ParameterStore.Set(ParameterStoreKey.FragmentBookingView,
                            FragmentMap.ConfirmOrder);

                        TcpProcess.ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
                    })
                    .SetAcceptLabel(Core.Resources.Strings.BookButtonNew)
                    .SetAcceptAction(_ => TcpProcess.RetryBooking()).Show();
            }

            /// <summary>
            /// Saves the sender payment onto the stored order and persists it, then shows the
            /// amount and shipping mark. Its button opens the order's driver details and passes
            /// whether the car has already been caught.
            /// </summary>
            public override async void DoOrderTripInfoMessage(OrderTripMessage2118 message)
            {
                TcpProcess.Log("DoOrderTripInfoMessage >>>>>>>>>>>>>>>>>>>>>>>> = ");
                OrderTrip.SenderPayment = message.SenderPayment;
                OrderTripDao.Update(OrderTrip);

                await UnitDialog.Get()
                    .SetMessage(string.Format(Core.Resources.Strings.SenderPaymentAlertSuccess, Utils.FormatMoney(message.SenderPayment), OrderTrip.ShippingMark))
                    .SetAcceptLabel(Core.Resources.Strings.BookScheduleShowBtn)
                    .SetAcceptAction(_ => OrderUtils.ShowOrderDriverInfoDetail(TcpProcess.IsMessage(BaMessageType.CATCHED_CAR))).Show();
            }

            /// <summary>
            /// Called from the init-book success path, so the order gets the mark the server issued
            /// for this booking.
            /// </summary>
            public override void AppendShippingMark(string shippingMark)
            {
                OrderTrip.ShippingMark = shippingMark;
            }

            /// <summary>
            /// Orders that cannot be booked again get the dialog offering a call to the driver. The
            /// rest fall back to the passenger logic: meet at once if allowed, otherwise show the
            /// invite description.
            /// </summary>
            public override async void ShowDialogBookInvite()
            {
                if (!CarInfoConfig.IsAgainOrder)
                {
                    await ViewCarDialog.ShowBookInviteDescriptionOrderNotBookAgain();
                    return;
                }

                base.ShowDialogBookInvite();
            }
        }

        /// <summary>
        /// Order matters here. The view model is set first because MapManager and the dialogs read
        /// through it. Tracking and the trip-type helper are picked from config and the current
        /// booking. The booking is then marked as freshly booking, and DisconnectAll drops any
        /// earlier TCP connection and pending timers so this attempt starts with none running.
        /// </summary>
        public ViewCarTcpProcess(BookingPageViewModel viewModel)
        {
            BookingPageViewModel = viewModel;
            MMessageStatus = new Dictionary<BaMessageType, bool>();
            ViewCarDialog = new ViewCarTcpDialog(this);
            ActionQueues = new Dictionary<BaMessageType, Action>(1);
            ProcessReLogin = new ProcessReLogin(this);
            // Stays fixed for this process. Distances are compared in metres against it.
            _maxDistanceForInvite = ConfigParam.GetInt("MAX_DISTANCE_FOR_INVITE");
            var trackingConfig = ConfigParam.GetTrackingConfig();
            if (trackingConfig.IsUse)
            {
                TrackingProcess = new TrackingProcess(this, trackingConfig);
            }
            else
            {
                TrackingProcess = new TrackingProcessNotUse(this, trackingConfig);
            }
            _viewCarTcpProcessByTripType = ActiveBooked.IsGoodsOrderTrip ? GetViewCarTcpProcessByGoods() : GetViewCarTcpProcessByPeople();

            _moduleBookingCar = ConfigParam.GetBoolean("MODULE_BOOKING_CAR");

            CarInfoConfig = ConfigParam.GetCarInfoConfig();

            // Resets the stored trip position to the very start, before any message has been
            // handled.
            ActiveBooked.TripStep = TripStep.None;
            ActiveBooked.BookingFragmentByTrip = BookingFragmentByTrip.Start;
            ActiveBooked.IsBooking = true;
            // Also sets AppBookId to 0 until Start assigns a new one.
            DisconnectAll();
        }

        /// <summary>
        /// Clears per-attempt flags and queued actions so a retried booking does not inherit them.
        /// It does not touch timers or the connection; RetryBooking cancels those separately.
        /// </summary>
        public void Reset()
        {
            MMessageStatus = new Dictionary<BaMessageType, bool>();
            ActionQueues = new Dictionary<BaMessageType, Action>(1);
            IsRestartAppReLogin = false;
        }

        private ViewCarTcpProcessByPeople GetViewCarTcpProcessByPeople() => new ViewCarTcpProcessByPeople(this);

        public ViewCarTcpProcessByGoods GetViewCarTcpProcessByGoods() => new ViewCarTcpProcessByGoods(this);

        /// <summary>
        /// Removes any earlier markers and draws only the pickup, which is all there is to show
        /// before car info arrives.
        /// </summary>
        public void OnMapReady()
        {
            MapManager.Clear();

            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
        }

        /// <summary>
        /// The catch time is only stamped for a fresh booking, and UpdateOldBook runs afterwards
        /// because it compares that time. A booking not in its start state is a resumed trip, so
        /// IsRestartAppReLogin is set. AppBookId takes the current millisecond count and appears in
        /// every log line. Connecting starts last, once the map and flags are ready.
        /// </summary>
        public void Start()
        {
            Log("Start bắt đầu khởi tạo kết nối tcp");
            OnMapReady();

            if (ActiveBooked.IsStart())
            {
                ActiveBooked.CaughtTime = DateTimeOffset.Now;
            }

            IsRestartAppReLogin = !ActiveBooked.IsStart();
            UpdateOldBook();
            StartAnimation();

            AppBookId = DateTime.Now.CurrentMillis();
            ProcessConnection = new ProcessConnection(this);
            ProcessConnection.StartImmediate();
        }

        /// <summary>
        /// Links this booking to the most recent stored one, when that one is still unfinished and
        /// close in both time and place, by copying its BookCode into OldBookId. Otherwise
        /// OldBookId is set to empty.
        /// </summary>
        private void UpdateOldBook()
        {
            var timeOldBookAndNewBook = ConfigParam.GetInt("TIME_OLD_BOOK_AND_NEW_BOOK");
            var maxDistanceForOldDriver = ConfigParam.GetInt("MAX_DISTANCE_FOR_OLD_DRIVER");

            var listBookHistory = BookedHistoryDao.All();
            if (listBookHistory.Empty())
            {
                return;
            }

            // Takes the first entry of BookedHistoryDao.All() as the booking to compare, so which
            // record counts as the previous one depends on the order the DAO returns.
            var oldBookAnyStorage = listBookHistory[0];
            if (oldBookAnyStorage.State != BookedStep.Done && oldBookAnyStorage.TripStep != TripStep.Done &&
                oldBookAnyStorage.State != BookedStep.DriverMissed)
            {
                // Milliseconds between the two catch times, compared with
                // TIME_OLD_BOOK_AND_NEW_BOOK. For example, with a limit of 300000, an old booking
                // caught 120000 ms earlier passes the time test.
                var timeBetweenNewBookAndOldBook = ActiveBooked.CaughtTime.CurrentMillis() - oldBookAnyStorage.CaughtTime.CurrentMillis();
                var timeIsValidOldBook = timeBetweenNewBookAndOldBook <= timeOldBookAndNewBook;
                // CalculateDistance returns kilometres, so multiplying by 1000 gives metres to
                // compare with MAX_DISTANCE_FOR_OLD_DRIVER. For example, 0.3 km becomes 300 m,
                // which passes a 500 m limit.
                var distance = Location.CalculateDistance(
                        ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng,
                        oldBookAnyStorage.SrcAddress.Lat, oldBookAnyStorage.SrcAddress.Lng,
                        DistanceUnits.Kilometers
                    ) * 1000;
                var distanceIsValidOldBook = distance < maxDistanceForOldDriver;
                var isValidOldBook = timeIsValidOldBook && distanceIsValidOldBook;
                ActiveBooked.OldBookId = isValidOldBook ? oldBookAnyStorage.BookCode : string.Empty;
            }
            else
            {
                ActiveBooked.OldBookId = string.Empty;
            }
        }

        /// <summary>
        /// Every message updates SessionStore.ServerTime, even one dropped afterwards. While a
        /// relogin runs, only RELOGIN_ACK gets through, so stale messages cannot change the booking
        /// before the relogin decides its state. Accepted messages reset the status timer and go to
        /// the main-thread operator.
        /// </summary>
        protected override void SendMessageToMainThread(BaMessage message)
        {
            LogMessage.Recv(message);
            SessionStore.ServerTime = message.Time;
            if (ProcessReLogin.IsReLogin && message.Type != BaMessageType.RELOGIN_ACK)
            {
                Logger.WriteFile($"Đang relogin nên không xử lý message này: {message.Type}");
                return;
            }
            ResetUpdateStatusTime();
            SendToTarget(OperatorId.MAIN_THREAD, message);
        }

        /// <summary>
        /// Any accepted message counts as proof that the link is up, so the disconnect alert is
        /// hidden before the message is routed. Types without a case are ignored.
        /// </summary>
        protected override void ProcessReceivedMessage(BaMessage message)
        {
            UpdateStateMessageSuccess(message);

            switch (message.Type)
            {
                case BaMessageType.SERVER_VIEW_CAR:
                    DoServerViewCarInfoMessage(message);
                    break;
                case BaMessageType.LOGIN_ACK:
                    // A login answer means the session-key state is settled, so the no-session-key
                    // flag is cleared before the ack is handled.
                    ConnectionManager.Instance.IsSentNoSessionKey = false;
                    DoAckLoginMessage(message);
                    break;
                case BaMessageType.INITBOOK_ACK:
                    DoAckInitBookMessage(message);
                    break;
                case BaMessageType.CARS_INFO:
                    DoCarsInfoMessage(message.GetContentData<CarsInfoMessage2105>());
                    break;
                case BaMessageType.INVITE:
                    // An invite that arrives before car info is stored and replayed at the end of
                    // DoCarsInfoMessage, because the invite text needs the vehicle number.
                    if (!IsMessage(BaMessageType.CARS_INFO))
                    {
                        Log("MessageType.INVITE.getId not carinfo===========================");
                        ActionQueues.Set(BaMessageType.INVITE, () => DoInviteMessage(message));
                    }
                    else
                    {
                        DoInviteMessage(message);
                    }

                    break;
                case BaMessageType.CATCHER_USER:
                    DoCatcherUserMessage(message);
                    break;
                case BaMessageType.CANCEL_BOOK_ON_DISPATCH_ACK:
                    DoClientCancelMessage();
                    break;
                case BaMessageType.DRIVER_MISSED:
                    DoDriverMissedMessage(message);
                    break;
                case BaMessageType.OPERATOR_CANCEL:
                    DoOperatorCancelMessage(message.GetContentData<OperatorCancelMessage2151>());
                    break;
                case BaMessageType.RELOGIN_ACK:
                    ConnectionManager.Instance.IsSentNoSessionKey = false;
                    DoAckReLoginMessage(message);
                    break;
                case BaMessageType.DONE_INFO:
                    DoDoneInfoMessage(message);
                    break;
                case BaMessageType.CHANGE_DRIVER_REQ:
                    DoChangeDriverMessage();
                    break;
                case BaMessageType.OPERATOR_DISPATCHING:
                    DoOperatorDispatchingMessage(message);
                    break;
                case BaMessageType.COMMAND_ACK:
                    DoCommandInfoMessage(message);
                    break;
                case BaMessageType.ORDER_TRIP_INFO:
                    // The order-trip info is acknowledged to the server before the trip-type
                    // helper handles it.
                    SendMessage(new AckOrderTripInfo1218());
                    _viewCarTcpProcessByTripType.DoOrderTripInfoMessage(message.GetContentData<OrderTripMessage2118>());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The disconnect alert only appears when the state changes to Disconnected, so repeated
        /// errors do not show it again. Every error, repeated or not, starts a relogin.
        /// </summary>
        public override void OnTcpError(BaMessage message)
        {
            Log("ViewCarTcpProcess OnConnectionState =>", NetworkStatus.Disconnected);

            if (ConnectState != NetworkStatus.Disconnected)
            {
                BookingPageViewModel.HomeTopAlert.Show(
                    new AlertModel(MainAlertPriority.DisconnectServer, Core.Resources.Strings.NotConnectedServer));
            }

            ConnectState = NetworkStatus.Disconnected;

            DoReLogin();
        }

        /// <summary>
        /// Any received message sets the connection state to Connected and hides the disconnect
        /// alert.
        /// </summary>
        private void UpdateStateMessageSuccess(BaMessage message)
        {
            ConnectState = NetworkStatus.Connected;
            BookingPageViewModel.HomeTopAlert.Hide(MainAlertPriority.DisconnectServer);
        }

        /// <summary>
        /// Stops the car-info timeout first so it cannot end the booking while the connection is
        /// being rebuilt, then starts the relogin process.
        /// </summary>
        private void DoReLogin()
        {
            Log("DoReLogin =>>>>>>>>>>>>");
            ProcessWaitCarInfo?.Cancel();
            ProcessWaitCarInfo = null;
            ProcessReLogin.Start();
        }

        /// <summary>
        /// Ends the relogin: the relogin and login processes are stopped first. A pending
        /// driver-missed request takes priority and is sent again. A failure is sorted into wrong
        /// password, the fourth or later ordinary failure (the booking ends), or an earlier
        /// ordinary failure (counted only). A success restores the session and replays the booking
        /// according to the trip step the server reports.
        /// </summary>
        private void DoAckReLoginMessage(BaMessage baMessage)
        {
            IsReLoginSuccess = true;
            ProcessReLogin?.KillProcessRelogin();
            Log("DoAckReloginMessage processLogin.cancel()");
            ProcessLogin?.Cancel();
            if (ProcessWaitDriverMissed != null)
            {
                ProcessWaitDriverMissed.Cancel();
                SentDriverMissedMessage();
                return;
            }

            var reLogin = baMessage.GetContentData<AckReloginMessage2108>();
            if (!reLogin.Success /*fail*/)
            {
                // The failure reason comes back in the session-key bytes. They are read as UTF-8
                // and compared with WrongPass, ignoring case.
                if ("WrongPass".Equals(Encoding.UTF8.GetString(reLogin.SessionKey), StringComparison.CurrentCultureIgnoreCase))
                {
                    ReLoginFailWrongPass();
                }
                else if (IsAbleToFailReLogin())
                {
                    ReLoginFail();
                }
                else
                {
                    ContinueToCheckFailReLogin();
                }
                return;
            }

            //reLogin.isSuccess
            if (reLogin.SessionKey != null && reLogin.SessionKey.Length > 0)
            {
                ConnectionManager.Instance.SessionKey = reLogin.SessionKey;
            }
            ReloginModel ack = reLogin.Parse();
            // A relogin without a BookId cannot be matched to this booking, so it is treated as a
            // failure even though the server reported success.
            if (string.IsNullOrWhiteSpace(ack.BookId))
            {
                ReLoginFail();
                return;
            }
            // The failure counter is only reset once the ack is usable.
            ResetCheckingFailReLogin();
            ActiveBooked.IsBooking = true;
            switch ((TripStep)ack.TripStep)
            {
                // Still waiting for a car: the ripple and the wait-car button come back, and the
                // first operator-dispatch entry, if any, is applied.
                case TripStep.WaitCar:
                    StartAnimation();
                    BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleButton);
                    if (!ack.OdList.Empty())
                    {
                        DoOperatorDispatching(ack.OdList[0]);
                    }
                    break;

                // The car was assigned. If it was already caught, the driver-info-to-finish view
                // is shown. Otherwise car info is rebuilt if the ack has it, and sub-step 5
                // replays the invite and 6 replays the caught-user message. Both handlers accept
                // null because neither reads the message.
                case TripStep.ViewCar:
                    StopAnimation();
                    if (IsMessage(BaMessageType.CATCHED_CAR))
                    {
                        BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoToFinish);
                    }
                    else
                    {
                        BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleButton);
                        ReLoginCarsInfo reLoginCarsInfo = ack.CarInfo;
                        if (reLoginCarsInfo != null && reLoginCarsInfo.HasCar)
                        {
                            // Cleared before the car info is replayed, so later operator-cancel
                            // handling treats this as a live session and can show dialogs or
                            // retry.
                            IsRestartAppReLogin = false;
                            DoCarsInfoMessage(ack.CarInfo);
                        }

                        switch (ack.SubStep)
                        {
                            case 5:
                                DoInviteMessage(null);
                                break;

                            case 6:
                                DoCatcherUserMessage(null);
                                break;
                        }
                    }
                    break;

                case TripStep.ChangeDriver:
                    DoChangeDriverMessage();
                    if (!ack.OdList.Empty())
                    {
                        DoOperatorDispatching(ack.OdList[0]);
                    }
                    break;
                case TripStep.Done:
                    ReLoginDone(ack);
                    break;

                // Failed trip. For example, a booking last updated 20 minutes ago gives 1200000
                // ms, which is more than 900000, so it is cancelled outright. Otherwise, a known
                // driver on a session that is not a restart marks CARS_INFO, so the synthetic
                // cancel takes the branch for a booking that already has car info.
                case TripStep.Fail:
                    var current = DateTimeExtender.CurrentMillis(DateTimeOffset.Now);
                    var update = DateTimeExtender.CurrentMillis(ActiveBooked.UpdatedDate);
                    if (current - update > TimeOutReLogin)
                    {
                        CancelReLoginTimeOut();
                        break;
                    }
                    if (!string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo?.DriverCode) && !IsRestartAppReLogin)
                    {
                        MMessageStatus.Set(BaMessageType.CARS_INFO, true);
                    }
                    ReLoginFailTripStep((SubStep)ack.SubStep, ack.CancelInfo);
                    break;
            }
        }

        /// <summary>
        /// Marks DONE_INFO so later cancel and retry checks see the trip as finished, closes the
        /// waiting dialog and stops the ripple before the car or taxi handling runs.
        /// </summary>
        private void ReLoginDone(ReloginModel ack)
        {
            Log("ReLoginDone >>>>>>>>>>>>>>>>>>>>>>>>>", IsRestartAppReLogin);
            MMessageStatus.Set(BaMessageType.DONE_INFO, true);
            DismissWaitingDialog();
            StopAnimation();

            if (_moduleBookingCar)
            {
                ReLoginDoneForCar(ack);
                return;
            }

            ReLoginDoneForTaxi(ack);
        }

        /// <summary>
        /// Copies any done info and car info from the ack. On a restart with driver info present,
        /// the driver is replaced by the one on the first stored history record. A named driver
        /// leads to the rating screen. Otherwise the trip finishes as done, with a no-driver-info
        /// alert only when the session was live.
        /// </summary>
        private void ReLoginDoneForCar(ReloginModel ack)
        {
            if (ack.DoneInfo != null)
            {
                ActiveBooked.DoneInfo = ack.DoneInfo;
            }
            if (ack.IsHasCarInfo())
            {
                var info = ack.CarInfo.InfoMessages[0];
                UpdateVehicleInfo(ack.CarInfo);
                UpdateDriverInfo(info);
            }
            if (IsRestartAppReLogin && ActiveBooked.DriverInfo != null)
            {
                var bks = BookedHistoryDao.All();
                if (bks.Count > 0)
                {
                    ActiveBooked.DriverInfo = bks[0].DriverInfo;
                }
            }

            if (ActiveBooked.DriverInfo != null && !string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo.Name))
            {
                DriverFeedBack();
            }
            else
            {
                if (!IsRestartAppReLogin)
                {
                    ViewCarDialog.ShowUnitDialog(NextRouteConfig.BookAlertCaughtUserNotDriverInfo);
                }
                FinishSuccessBookingToHome();
            }
        }

        /// <summary>
        /// A taxi trip resumed after an app restart goes straight home as done, without rating. A
        /// live session copies done and car info, then goes to rating if the driver has a name, or
        /// shows the no-driver-info alert and finishes.
        /// </summary>
        private void ReLoginDoneForTaxi(ReloginModel ack)
        {
            if (IsRestartAppReLogin)
            {
                FinishSuccessBookingToHome();
                return;
            }

            if (ack.DoneInfo != null)
            {
                ActiveBooked.DoneInfo = ack.DoneInfo;
            }

            if (ack.IsHasCarInfo())
            {
                var info = ack.CarInfo.InfoMessages[0];
                UpdateVehicleInfo(ack.CarInfo);
                UpdateDriverInfo(info);
            }

            if (ActiveBooked.DriverInfo != null && !string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo.Name))
            {
                DriverFeedBack();
            }
            else
            {
                ViewCarDialog.ShowUnitDialog(NextRouteConfig.BookAlertCaughtUserNotDriverInfo);
                FinishSuccessBookingToHome();
            }
        }

        /// <summary>
        /// Saves the booking as client-cancelled before leaving, so the stored history shows the
        /// timed-out trip as cancelled.
        /// </summary>
        private void CancelReLoginTimeOut()
        {
            Log("cancelReloginTimeOut >>>>>>>>>>>>>>>>>>>>>>>>");
            UpdateCancelBook();
            ShowBookTaxiFragmentByCancel();
        }

        /// <summary>
        /// Turns a failed trip step into a synthetic operator-cancel message, so relogin reuses the
        /// normal cancel path. cancelInfo must be present for the four listed sub-steps. Other
        /// sub-steps are only logged.
        /// </summary>
        private void ReLoginFailTripStep(SubStep subStep, CancelInfo cancelInfo)
        {
            switch (subStep)
            {
                case SubStep.NOT_CAR:
                case SubStep.DRIVER_MISSED:
                case SubStep.NOT_RESPONSE:
                case SubStep.OTHER_DISPATCHING:
                    DoOperatorCancelMessage(new OperatorCancelMessage2151
                    {
                        CancelType = (byte)subStep,
                        Retryable = cancelInfo.Retryable,
                        Message = cancelInfo.Message
                    });
                    break;
                default:
                    Log("reloginFailTripStep subStep = ", subStep);
                    break;
            }
        }

        /// <summary>
        /// Cancels the booking locally, then shows the login-fail popup. Its confirm button clears
        /// the saved password and restarts the app. Navigation home starts right after showing the
        /// popup, and because this is a login-fail popup it also starts the 10-second suppression
        /// window.
        /// </summary>
        private void ReLoginFailWrongPass()
        {
            Log("reloginFailWrongPass >>>>>>>>>>>>>>>>>>>>>>>> numberOfFailRelogin = ");
            DriverCancel();
            ViewCarDialog.ShowUnitDialog(Core.Resources.Strings.BookedTaxiScheduleLoginFail,
                () =>
                {
                    SessionStore.User.Password = string.Empty;
                    UserDao.Update(SessionStore.User);
                    UiUtils.RestartApp();
                }, Core.Resources.Strings.BtnConfirm,
                PopupTypeEnum.PopupLoginFail);
            ShowBookTaxiFragmentByError();
        }

        /// <summary>
        /// Reached once the failure counter allows it, or when the ack has no BookId. The booking
        /// is cancelled locally and the user returns home with an error.
        /// </summary>
        private void ReLoginFail()
        {
            Log("reloginFail >>>>>>>>>>>>>>>>>>>>>>>> numberOfFailRelogin = ", _numberOfFailReLogin);
            DriverCancel();
            ViewCarDialog.ShowUnitDialog(Core.Resources.Strings.BookedTaxiReloginFail);
            ShowBookTaxiFragmentByError();
        }

        /// <summary>
        /// The server has answered the driver-missed request, so its wait is stopped and the
        /// booking is retried with the DriverMissed state saved.
        /// </summary>
        private void DoDriverMissedMessage(BaMessage baMessage)
        {
            Log("doDriverMissedMessage >>>>>>>>>>>>>>>>>>>>>>>");
            ProcessWaitDriverMissed?.Cancel();
            RetryBooking(true);
        }

        /// <summary>
        /// A caught user on an already caught car only switches the map to follow the customer.
        /// Otherwise, if no invite was shown yet, the user gets an alert: a notification while the
        /// app is stopped, and the ringtone either way. INVITE is then marked so DoInviteMessage
        /// does not repeat it. A catcher-car booking in the car module completes the catch
        /// directly; any other booking shows the invite dialog.
        /// </summary>
        private async void DoCatcherUserMessage(BaMessage baMessage)
        {
            Log("doCatcherUserMessage>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            MMessageStatus.Set(BaMessageType.CATCHER_USER, true);
            if (IsMessage(BaMessageType.CATCHED_CAR))
            {
                _isViewCustomer = true;
                return;
            }

            if (!IsMessage(BaMessageType.INVITE))
            {
                string msg;
                if (ActiveBooked.VehicleType.Type == CarTypeByRoute.CAR_CONTRACT ||
                    ActiveBooked.VehicleType.Type == CarTypeByRoute.FRIEND_SHIP)
                {
                    msg = NextRouteConfig.BookCaughtUserDescriptionContract;
                }
                else
                {
                    msg = NextRouteConfig.BookCaughtUserDescription;
                }

                // A missing vehicle number is replaced by "0" so the format call still works.
                msg = string.Format(msg, ActiveBooked.VehicleInfo?.VehicleNo ?? "0");
                if (CoreStore.Current.IsStopped)
                {
                    NotificationManager.AddNotification(Core.Resources.Strings.BookInviteSubtitle, msg);
                }

                MediaManager.PlayRingtone(3);
            }

            MMessageStatus.Set(BaMessageType.INVITE, true);
            if (_moduleBookingCar && ActiveBooked.IsCatcherCar)
            {
                ProcessCaughtCarMessage();
            }
            else
            {
                ShowDialogBookInvite();
            }
        }

        /// <summary>
        /// Sends the invite prompt to the trip-type helper, so passenger and goods trips can ask
        /// differently.
        /// </summary>
        protected virtual async void ShowDialogBookInvite()
        {
            _viewCarTcpProcessByTripType.ShowDialogBookInvite();
        }

        /// <summary>
        /// If the trip already has DONE_INFO, the booking is retried directly. Otherwise a waiting
        /// dialog appears and a driver-missed request is sent; the server's DRIVER_MISSED answer
        /// then leads to RetryBooking(true).
        /// </summary>
        protected async void SentRetryBooking()
        {
            Log("sentRetryBooking DONE_INFO = ", IsMessage(BaMessageType.DONE_INFO));
            if (IsMessage(BaMessageType.DONE_INFO))
            {
                RetryBooking();
                return;
            }

            await WaitDialog.Show(NextRouteConfig.MissDriver);
            SentDriverMissedMessage();
        }

        /// <summary>
        /// Tells the server the user has met the car, then marks the catch locally without waiting
        /// for a reply. SendMessage adds the current BookCode to the message.
        /// </summary>
        protected void HasMeetCar()
        {
            Log("hasMeetCar: >>>>>>>>>>>>>>>>>>>>>>");
            CatchCarMessage1203 ackCatchCar = new CatchCarMessage1203().UpdateState(0 /*HAS_MEET_CAR*/);
            SendMessage(ackCatchCar);
            ProcessCaughtCarMessage();
        }

        /// <summary>
        /// Fire-and-forget wrapper so synchronous paths can show the waiting dialog.
        /// </summary>
        private static async void ShowWaitingDialog(string s = null)
        {
            await WaitDialog.Show(s);
        }

        /// <summary>
        /// Fire-and-forget wrapper used when a finished relogin closes the waiting dialog.
        /// </summary>
        private static async void DismissWaitingDialog()
        {
            await WaitDialog.Dismiss();
        }

        /// <summary>
        /// Each call creates and starts a new wait process and replaces the reference held in
        /// ProcessWaitDriverMissed.
        /// </summary>
        private void SentDriverMissedMessage()
        {
            Log("ViewCarViewModel sentDriverMissedMessage >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            ProcessWaitDriverMissed = new ProcessWaitDriverMissed(this);
            ProcessWaitDriverMissed.StartImmediate();
        }


        /// <summary>
        /// Marks the car as caught. The car module keeps the trip in ViewCar as a catcher car,
        /// while the taxi flow treats the catch as the end of the trip. The state is saved, the
        /// screen changes, and OldBookId is cleared because this booking no longer needs the link
        /// to the old one.
        /// </summary>
        private void ProcessCaughtCarMessage()
        {
            MMessageStatus.Set(BaMessageType.CATCHED_CAR, true);
            if (_moduleBookingCar)
            {
                ActiveBooked.State = BookedStep.CaughtCar;
                ActiveBooked.TripStep = TripStep.ViewCar;
                ActiveBooked.IsCatcherCar = true;
            }
            else
            {
                ActiveBooked.State = BookedStep.Done;
                ActiveBooked.TripStep = TripStep.Done;
            }
            BookedHistoryDao.UpdateState(ActiveBooked);
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoToFinish);
            ActiveBooked.OldBookId = string.Empty;
        }

        /// <summary>
        /// Done info is copied only when the user or the car was already caught, since only then
        /// are the open popups closed and the payload used. Feedback runs in every case.
        /// </summary>
        private async void DoDoneInfoMessage(BaMessage baMessage)
        {
            MMessageStatus.Set(BaMessageType.DONE_INFO, true);
            if (IsMessage(BaMessageType.CATCHER_USER) || IsMessage(BaMessageType.CATCHED_CAR))
            {
                await LfPopupPage.DismissAll();
                var doneInfoMessage = baMessage.GetContentData<DoneInfoMessage2110>();
                if (doneInfoMessage.DoneInfo != null)
                {
                    ActiveBooked.DoneInfo = doneInfoMessage.DoneInfo;
                }
            }
            DriverFeedBack();
        }

        /// <summary>
        /// Disconnects and saves the trip as done first. Without a driver name there is nothing to
        /// rate, so the user goes home with the done state; otherwise the map is cleared and the
        /// rating screen opens.
        /// </summary>
        public void DriverFeedBack()
        {
            Log("ViewCarViewModel DriverFeedBack >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            DisconnectAll();
            UpdateSuccessBooking();
            if (string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo?.Name))
            {
                GoToHomePage(BookingFragmentByTrip.BackWithDoneStateAndLoad);
                return;
            }
            MapManager.Clear();

            BookingPageViewModel.NextFragment.ShowBookingRating(new RatingParam { ActiveBooked = ActiveBooked });
        }

        /// <summary>
        /// Clearing CARS_INFO makes the next car-info message count as a new assignment, and queued
        /// invites wait for it again. CHANGE_DRIVER_REQ is recorded and open popups are closed.
        /// </summary>
        private async void DoChangeDriverMessage()
        {
            MMessageStatus.Set(BaMessageType.CARS_INFO, false);
            MMessageStatus.Set(BaMessageType.CHANGE_DRIVER_REQ, true);
            await LfPopupPage.DismissAll();
        }

        /// <summary>
        /// Position updates are skipped when no vehicle is known, the payload is missing, or the
        /// coordinates are the origin. The previous location becomes PreLocation and tracking gets
        /// old and new positions before CurrentLocation is overwritten, then the marker is redrawn.
        /// </summary>
        private void DoServerViewCarInfoMessage(BaMessage baMessage)
        {
            ServerViewCarMessage2115 serverViewCar = baMessage.GetContentData<ServerViewCarMessage2115>();
            if (ActiveBooked.VehicleInfo == null || serverViewCar == null ||
                Utils.IsOrigin(serverViewCar.Lat, serverViewCar.Lng))
            {
                return;
            }
            ActiveBooked.VehicleInfo.PreLocation = ActiveBooked.VehicleInfo.CurrentLocation;

            var position = new Position(serverViewCar.Lat, serverViewCar.Lng);

            TrackingProcess.PositionUpdated(ActiveBooked.VehicleInfo.CurrentLocation, position);

            ActiveBooked.VehicleInfo.CurrentLocation = position;
            ActiveBooked.VehicleInfo.Status = serverViewCar.Status;
            DrawVehicles();
        }

        /// <summary>
        /// Shown at most once per car: it returns when INVITE is already set or the map is
        /// following the customer. VehicleInfo must be set here because the vehicle number is used
        /// without a null check. A notification is posted while the app is stopped, otherwise a
        /// toast.
        /// </summary>
        private void DoInviteMessage(BaMessage baMessage)
        {
            if (_isViewCustomer || IsMessage(BaMessageType.INVITE)) return;

            ActiveBooked.State = BookedStep.Invite;

            string msg;

            if (ActiveBooked.VehicleType.Type == CarTypeByRoute.CAR_CONTRACT ||
                ActiveBooked.VehicleType.Type == CarTypeByRoute.FRIEND_SHIP)
            {
                msg = NextRouteConfig.BookCaughtUserDescriptionContract;
            }
            else
            {
                msg = NextRouteConfig.BookCaughtUserDescription;
            }

            msg = string.Format(msg, ActiveBooked.VehicleInfo.VehicleNo);

            if (CoreStore.Current.IsStopped)
            {
                NotificationManager.AddNotification(Core.Resources.Strings.BookInviteSubtitle, msg);
            }
            else
            {
                Toast.Show(msg);
            }

            MediaManager.PlayRingtone(3);
            MMessageStatus.Set(BaMessageType.INVITE, true);
        }

        /// <summary>
        /// Ends the booking after the server answers a command. Code 0 shows the success toast,
        /// codes 1 and 2 the error toast, and any other code shows nothing. The user returns home
        /// through the cancel path in all cases.
        /// </summary>
        private void DoCommandInfoMessage(BaMessage baMessage)
        {
            Log("doCommandInfoMessage >>>>>>>>>>>>>>>>>>>>>>>>retryable = ");
            ProcessCommandInfo?.Cancel();
            ProcessCommandInfo = null;
            StopAnimation();
            ActiveBooked.State = BookedStep.Start;
            AckCommandInfoMessage2155 commandInfo = baMessage.GetContentData<AckCommandInfoMessage2155>();
            if (commandInfo.Code == 0)
            {
                Toast.Show(Core.Resources.Strings.BookedTaxiCancelSuccess);
            }
            else if (commandInfo.Code == 1 || commandInfo.Code == 2)
            {
                Toast.Show(Core.Resources.Strings.BookedTaxiCancelError);
            }
            ShowBookTaxiFragmentByCancel();
        }

        /// <summary>
        /// Stops the login retries and records the server version. A successful login stores the
        /// session key, marks LOGIN_ACK and starts the init-book request. Any other state
        /// disconnects. A missing user or wrong password shows the password-clearing restart popup.
        /// A locked account shows a ban message, with the lift time if it is positive. Other states
        /// show nothing.
        /// </summary>
        private void DoAckLoginMessage(BaMessage baMessage)
        {
            ProcessLogin?.Cancel();
            var login = baMessage.GetContentData<AckLoginMessage2101>();
            SessionStore.Current.VersionServer = login.ServerVersion;
            try
            {
                var state = (LoginState)login.LoginStatus;
                if (state == LoginState.OK)
                {
                    ConnectionManager.Instance.SessionKey = login.SessionKey;
                    ActiveBooked.TripStep = TripStep.Init;
                    MMessageStatus.Set(BaMessageType.LOGIN_ACK, true);
                    ProcessInitBook = new ProcessInitBook(this);
                    ProcessInitBook.StartImmediate();
                }
                else
                {
                    DisconnectAll();
                    if (state == LoginState.UserIsNull || state == LoginState.UserWrongPass)
                    {
                        ViewCarDialog.ShowUnitDialog(Core.Resources.Strings.BookedTaxiScheduleLoginFail,
                            () =>
                            {
                                SessionStore.User.Password = string.Empty;
                                UserDao.Update(SessionStore.User);
                                UiUtils.RestartApp();
                            }, Core.Resources.Strings.BtnConfirm,
                            PopupTypeEnum.PopupLoginFail);
                    }
                    else if (state == LoginState.UserLock)
                    {
                        string msg;
                        if (login.LiftBanTime <= 0)
                        {
                            msg = Core.Resources.Strings.BookedTaxiScheduleLook;
                        }
                        else
                        {
                            // LiftBanTime is turned into a client date and formatted as
                            // hour-minute then day-month-year for the lock message.
                            var instance = DateTimeExtender.ClientCurrentDate(login.LiftBanTime);
                            msg = string.Format(Core.Resources.Strings.BookedTaxiScheduleLookTime,
                                instance.ToString($"{Core.Constant.DateFormat.TimeHhMm}-{Core.Constant.DateFormat.DateFormatDdMMyyyy}"));
                        }
                        ViewCarDialog.ShowUnitDialog(msg, () =>
                        {
                            GoToHomePage(BookingFragmentByTrip.BackFromViewCarWhenError);
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                Log("doAckLoginMessage", exception);
                ViewCarDialog.ShowUnitDialog(Core.Resources.Strings.NotConnectedServerRetryBook, () => { GoToHomePage(BookingFragmentByTrip.BackFromViewCarWhenError); });
            }
        }

        /// <summary>
        /// Stops the init-book retries and any wait timer. The ack is dropped if the operator has
        /// already cancelled. On success the booking is saved and the car-info timeout starts. On
        /// failure the server's text, or a generic one, is shown and the log file is sent.
        /// </summary>
        private void DoAckInitBookMessage(BaMessage baMessage)
        {
            Log($"doAckInitBookMessage OperatorCancel = {IsMessage(BaMessageType.OPERATOR_CANCEL)}");
            ProcessInitBook?.Cancel();
            ProcessInitBook = null;
            ProcessWaitCarInfo?.Cancel();
            if (IsMessage(BaMessageType.OPERATOR_CANCEL)) return;

            var ackInitBook = baMessage.GetContentData<AckInitBookMessage2102>();
            try
            {
                if (ackInitBook.InitBookStatus)
                {
                    DoAckInitBookMessageSuccess(ackInitBook);

                    // The server sets the timeout in seconds. For example, 90 becomes 90000 ms,
                    // and 0 falls back to 180000 ms.
                    var initTimeOut = ackInitBook.TimeOutSeconds != 0 ? ackInitBook.TimeOutSeconds * 1000 : TimeOutWaitingCarInfo;
                    ProcessWaitCarInfo = new ProcessWaitCarInfo(this);
                    ProcessWaitCarInfo.Start(initTimeOut);
                }
                else
                {
                    var msg = string.IsNullOrWhiteSpace(ackInitBook.Msg) ? Core.Resources.Strings.NotConnectedServerRetryBook : ackInitBook.Msg;
                    ShowBookingErrorAlert(GetBookingErrorAlert(msg));
                    ReportLogFile.SendErrorFile();
                }
            }
            catch (Exception exception)
            {
                Log("doAckInitBookMessage", exception);
                ShowBookingErrorAlert(GetBookingErrorAlert(Core.Resources.Strings.NotConnectedServerRetryBook));
            }
        }

        /// <summary>
        /// From here the booking has a server BookCode, so it is inserted into history and trip
        /// messages can carry its id. Keep-alive starts only now.
        /// </summary>
        private void DoAckInitBookMessageSuccess(AckInitBookMessage2102 ackInitBookMessage)
        {
            ProcessInitBook?.Cancel();
            ProcessInitBook = null;
            ActiveBooked.TripStep = TripStep.WaitCar;
            ActiveBooked.State = BookedStep.Initbook;
            ActiveBooked.BookCode = ackInitBookMessage.BookId;
            ActiveBooked.UpdatedDate = DateTimeOffset.Now;
            ActiveBooked.BillCode = ackInitBookMessage.BillCode;
            _viewCarTcpProcessByTripType.AppendShippingMark(ackInitBookMessage.ShippingMark);
            BookedHistoryDao.InsertAfterHasBookCode(ActiveBooked);
            MMessageStatus.Set(BaMessageType.INITBOOK_ACK, true);
            EnableKeepAlive = true;
        }

        private UnitDialog GetBookingErrorAlert(string msg) => UnitDialog.Get().SetMessage(msg);

        /// <summary>
        /// A flag counts only if it was set to true. Missing keys and flags set back to false both
        /// read as not handled.
        /// </summary>
        public bool IsMessage(BaMessageType messageType) => MMessageStatus.TryGetValue(messageType, out var status) && status;

        /// <summary>
        /// Used both for the server's cancel ack and for finishing a cancel locally when nothing
        /// needs to be sent. It stops the cancel request, returns the in-memory state to Start and
        /// goes home through the cancel path.
        /// </summary>
        public async void DoClientCancelMessage()
        {
            Log("doClientCancelMessage >>>>>>>>>>>>>>>>>>>>>>>");
            await LfPopupPage.DismissAll();
            ProcessClientCancel?.Cancel();
            ProcessClientCancel = null;
            ActiveBooked.State = BookedStep.Start;
            Toast.Show(Core.Resources.Strings.BookedTaxiCancelSuccess);
            ShowBookTaxiFragmentByCancel();
        }

        /// <summary>
        /// The cancel is saved as operator-cancelled and failed before the in-memory state goes
        /// back to Start. Swapping these two steps would leave no cancel in the history. Then the
        /// connection and notifications are cleared.
        /// </summary>
        private void DriverCancel()
        {
            Log("ViewCarViewModel driverCancel >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            ActiveBooked.State = BookedStep.OperatorCancel;
            ActiveBooked.TripStep = TripStep.Fail;
            BookedHistoryDao.UpdateState(ActiveBooked);
            ActiveBooked.State = BookedStep.Start;
            FinishBookingTaxiWhenCancel();
        }

        /// <summary>
        /// Disconnects and clears the driver, booking and catcher-car flags, then removes
        /// notifications and stops any sound, so nothing from this attempt is left running.
        /// </summary>
        private void FinishBookingTaxiWhenCancel()
        {
            Log("ViewCarViewModel FinishBookingTaxiWhenCancel >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            DisconnectAll();
            ActiveBooked.DriverInfo = null;
            ActiveBooked.IsBooking = false;
            ActiveBooked.IsCatcherCar = false;
            RemoveNotification();
        }

        public void RemoveNotification()
        {
            NotificationManager.RemoveNotification();
            MediaManager.Current.Stop();
        }


        /// <summary>
        /// A cancel for an already caught car or a cancel the client already sent is ignored unless
        /// WAIT_FINISH_BOOKING is on. Otherwise the booking is cancelled locally and the result
        /// depends on whether car info had arrived. With car info, a live session either retries or
        /// informs the user, and a restarted one shows nothing. Without car info, the handling
        /// depends on the cancel type: no car, driver missed or no response, or another dispatcher.
        /// </summary>
        private async void DoOperatorCancelMessage(OperatorCancelMessage2151 cancelMessage)
        {
            Log("doOperatorCancelMessage >> " +
                $">>>>>>>>>>>>: CATCHED_CAR = {IsMessage(BaMessageType.CATCHED_CAR)} , " +
                $"CLIENT_CANCEL = {IsMessage(BaMessageType.CLIENT_CANCEL)}");
            if (IsMessage(BaMessageType.CATCHED_CAR) || IsMessage(BaMessageType.CLIENT_CANCEL))
            {
                if (!ConfigParam.GetBoolean("WAIT_FINISH_BOOKING"))
                {
                    return;
                }
            }
            MMessageStatus.Set(BaMessageType.OPERATOR_CANCEL, true);
            await LfPopupPage.DismissAsync();
            DriverCancel();
            var msg = string.IsNullOrWhiteSpace(cancelMessage.Message)
                ? null
                : cancelMessage.Message;
            var cancelType = cancelMessage.CancelType;
            Log("doOperatorCancelMessage CARS_INFO", IsMessage(BaMessageType.CARS_INFO) + "; this.isRestartAppRelogin = " + IsRestartAppReLogin + "; cancelType = " + cancelType + "; msg =" + msg);
            if (IsMessage(BaMessageType.CARS_INFO))
            {
                Log($"doOperatorCancelMessage IsRestartAppRelogin = {IsRestartAppReLogin} cancelType = {cancelType}");
                if (!IsRestartAppReLogin)
                {
                    if (cancelType == (byte)SubStep.NOT_RESPONSE || cancelType == (byte)SubStep.DRIVER_MISSED)
                    {
                        await IsProcessDriverCancelInSubApp(cancelMessage);
                    }
                    else
                    {
                        string str;
                        if (cancelType == (byte)SubStep.NOT_CAR)
                        {
                            // When the server sends text it always wins. Otherwise the fallback
                            // depends on the case: no car names the company reputation, a known
                            // vehicle number names the vehicle, and anything else uses the
                            // relogin-fail text.
                            str = msg ?? string.Format(NextRouteConfig.BookOperatorCancelWrong, ActiveBooked.Company.Reputation);
                        }
                        else if (ActiveBooked.VehicleInfo != null && !string.IsNullOrEmpty(ActiveBooked.VehicleInfo.VehicleNo))
                        {
                            str = msg ?? string.Format(NextRouteConfig.BookDriverCancel, ActiveBooked.VehicleInfo.VehicleNo);
                        }
                        else
                        {
                            str = msg ?? NextRouteConfig.BookDriverReLoginFail;
                        }
                        ShowDriverCancelDialog(str, cancelMessage.Retryable);
                        // While the app is stopped, the old notification is swapped for one
                        // carrying the cancel text.
                        if (CoreStore.Current.IsStopped)
                        {
                            RemoveNotification();
                            NotificationManager.AddNotification(Core.Resources.Strings.BookCarinfoSubtitle, str);
                        }
                    }
                }
            }
            else
            {
                Log("doOperatorCancelMessage: chưa nhận được carinfo: ", cancelType);
                if (cancelType == (byte)SubStep.NOT_CAR)
                {
                    CancelBookingWhenNoCar(cancelMessage);
                }
                else if (cancelType == (byte)SubStep.NOT_RESPONSE || cancelType == (byte)SubStep.DRIVER_MISSED)
                {
                    await IsProcessDriverCancelInSubApp(cancelMessage);
                }
                else if (cancelType == (byte)SubStep.OTHER_DISPATCHING)
                {
                    OperatorDispatchingWaiting();
                }
            }
        }

        /// <summary>
        /// Stops the ripple and the wait timeout, then ignores the message if the car is already
        /// caught. InfoMessages must have at least one entry because the first one is indexed.
        /// Vehicle and driver are updated, the driver-info view opens, the state is saved, and
        /// queued actions run once everything is in place.
        /// </summary>
        private void DoCarsInfoMessage(ICarsInfoMessage carsInfoMessage)
        {
            StopAnimation();
            ProcessWaitCarInfo?.Cancel();
            ProcessWaitCarInfo = null;
            if (IsMessage(BaMessageType.CATCHED_CAR))
            {
                return;
            }
            MMessageStatus.Set(BaMessageType.CARS_INFO, false);
            // Clearing INVITE allows the invite for this newly assigned car to show again.
            MMessageStatus.Set(BaMessageType.INVITE, false);
            ActiveBooked.TripStep = TripStep.ViewCar;
            var carInfo = carsInfoMessage.InfoMessages[0];
            UpdateVehicleInfo(carsInfoMessage);
            ActiveBooked.VehicleType.Type = (CarTypeByRoute)carInfo.SCarType;
            ActiveBooked.State = BookedStep.CarsInfo;
            UpdateDriverInfo(carInfo);
            ShowCarInfo();
            if (!IsMessage(BaMessageType.CARS_INFO))
            {
                string msg;
                if (ActiveBooked.VehicleType.Type == CarTypeByRoute.CAR_CONTRACT)
                {
                    msg = NextRouteConfig.BookCarInfoDescriptionContract;
                }
                else
                {
                    msg = NextRouteConfig.BookCarInfoDescription;
                }
                msg = string.Format(msg, ActiveBooked.VehicleInfo.VehicleNo);
                if (CoreStore.Current.IsStopped)
                {
                    NotificationManager.AddNotification(Core.Resources.Strings.BookCarinfoSubtitle, msg);
                }
                else
                {
                    Toast.Show(msg);
                }
                MediaManager.PlayRingtone(3, Raws.StaxiDispatched);
            }
            BookedHistoryDao.UpdateState(ActiveBooked);
            Log("doCarsInfoMessage =>> ActiveBooked.VehicleInfo", ActiveBooked.VehicleInfo);
            Log("doCarsInfoMessage =>> ActiveBooked.DriverInfo", ActiveBooked.DriverInfo);
            MMessageStatus.Set(BaMessageType.CARS_INFO, true);
            // The vehicle is drawn and the camera fits pickup and car only when a real position is
            // known, not the origin.
            if (!ActiveBooked.VehicleInfo.CurrentLocation.IsOrigin())
            {
                RemoveVehicleMarker();
                DrawVehicles();
                ZoomBoundCameraByLatLngs();
            }

            // Replays work held back until car info, usually a deferred INVITE, then clears the
            // queue so it runs only once.
            if (ActionQueues != null && ActionQueues.Count > 0)
            {
                foreach (var item in ActionQueues)
                {
                    Log("doCarsInfoMessage thực hiện sau khi carinfo xử lý xong" + item);
                    item.Value?.Invoke();
                }
                ActionQueues.Clear();
            }
        }

        /// <summary>
        /// Fits the camera to the pickup point and the vehicle's current position.
        /// </summary>
        private void ZoomBoundCameraByLatLngs()
        {
            MapManager.ZoomBoundCameraByLatLngs(new List<Position>
            {
                new Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                ActiveBooked.VehicleInfo.CurrentLocation
            });
        }

        /// <summary>
        /// Redraws and moves the car, then decides what label it gets. A caught car or an invite
        /// already in progress gets no info text. Otherwise the distance to pickup is compared with
        /// the invite threshold. For example, with a 200 m threshold, 150 m marks the user as
        /// caught and raises the invite, while 800 m shows the estimated arrival time.
        /// </summary>
        private void DrawVehicles()
        {
            var isMessageCatcherUser = IsMessage(BaMessageType.CATCHER_USER);
            var isMessageCarCatched = IsMessage(BaMessageType.CATCHED_CAR);
            _isViewCustomer = isMessageCarCatched && isMessageCatcherUser;
            var marker = DrawVehicleMarker();
            MoveCar(marker, _isViewCustomer);
            if (isMessageCarCatched)
            {
                HideInfoWindow();
                return;
            }
            if (ActiveBooked.State == BookedStep.Invite)
            {
                HideInfoWindow();
                return;
            }

            var minDistance = BookingUtils.DistanceFromVehicleToStartLocation(ActiveBooked);
            if (minDistance <= _maxDistanceForInvite)
            {
                ShowMarkerTitleCatcherUser(marker, minDistance);
                // The state is set to Invite before DoInviteMessage runs. That method's own
                // INVITE-flag check still limits the alert to once.
                ActiveBooked.State = BookedStep.Invite;
                DoInviteMessage(null);
            }
            else
            {
                ShowMarkerEstimateTime(marker, minDistance);
            }
        }

        /// <summary>
        /// Sends the estimate-time update with no text, which the view model uses to clear the info
        /// line.
        /// </summary>
        private void HideInfoWindow()
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoUpdateEstimateTime);
        }

        /// <summary>
        /// Virtual so subclasses can choose the caught-user label. The distance is passed but
        /// unused in this version.
        /// </summary>
        protected virtual void ShowMarkerTitleCatcherUser(Pin pin, double distance)
        {
            ShowInfoWindow(pin, Core.Resources.Strings.MarkerTitleCatcherUser);
        }

        /// <summary>
        /// Builds the info text from the travel-time estimate and the distance in kilometres, both
        /// derived from the same metre value.
        /// </summary>
        protected virtual void ShowMarkerEstimateTime(Pin pin, double minDistance)
        {
            ShowInfoWindow(
                pin, string.Format(Core.Resources.Strings.EstimateTimeTitle, FormatTimeForTitleMarker(minDistance),
                    (minDistance / 1000).FormatDistanceV2()));
        }

        /// <summary>
        /// The text goes to the view model's estimate-time slot rather than to the pin itself.
        /// </summary>
        protected void ShowInfoWindow(Pin pin, string s)
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoUpdateEstimateTime, s);
        }

        /// <summary>
        /// Turns a distance into a travel-time label. Estimates of 1 minute or less show as 1
        /// minute. Above 60 the value is divided by 60 and shown in hours with one decimal and a
        /// dot separator. Anything else is shown in minutes as is.
        /// </summary>
        public static string FormatTimeForTitleMarker(double minDistance)
        {
            var time = BookingUtils.CalcMovingTime(minDistance);
            if (time <= 1)
            {
                time = 1;
            }
            else if (time > 60)
            {
                var hour = time / 60;
                return hour.ToString("#,###.0", new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = "." }) + " " + Core.Resources.Strings.BookScheduleHour;
            }
            return time + " " + Core.Resources.Strings.BookComfirmMinuteLable;
        }

        /// <summary>
        /// Public entry for new vehicle positions: stores the position and then animates the marker
        /// there.
        /// </summary>
        public void MoveCar(Position lastLocation)
        {
            ActiveBooked.VehicleInfo.CurrentLocation = lastLocation;
            MoveCarByVehicleInfo();
        }

        /// <summary>
        /// Decides what the car marker follows, checking in order. When config says the location
        /// comes from the driver, it follows the vehicle. When the device location is unknown, it
        /// also follows the vehicle. Otherwise it follows the device only while the customer is
        /// being viewed.
        /// </summary>
        private void MoveCar(Pin marker, bool isViewCarWithGps)
        {
            if (marker == null) return;
            if (CarInfoConfig.IsLocationByDriver)
            {
                MoveCarByVehicleInfo();
                return;
            }

            if (SessionStore.IsOrigin())
            {
                MoveCarByVehicleInfo();
                return;
            }
            if (!isViewCarWithGps)
            {
                MoveCarByVehicleInfo();
            }
            else
            {
                MoveCarByCustomer(marker);
            }
        }

        /// <summary>
        /// Moves the marker toward the device's current location unless MapUtils.IsBetweenLatLng
        /// holds for the marker and that location. The camera recentres on the device once the
        /// animation ends.
        /// </summary>
        private void MoveCarByCustomer(Pin marker)
        {
            if (!MapUtils.IsBetweenLatLng(marker.Position, SessionStore.CurrentLocation))
            {
                _markerAnimation.RotateAndMove(SessionStore.CurrentLocation.Latitude, SessionStore.CurrentLocation.Longitude,
                    () => MapManager.MoveCenterCamera(SessionStore.CurrentLocation));
            }
        }
        /// <summary>
        /// Animates the marker to the stored vehicle position, skipping unknown or origin
        /// positions. The vehicle is checked again in the callback because it may have been cleared
        /// by the time the animation finishes.
        /// </summary>
        private void MoveCarByVehicleInfo()
        {
            if (ActiveBooked.VehicleInfo != null && !ActiveBooked.VehicleInfo.CurrentLocation.IsOrigin())
            {
                _markerAnimation.RotateAndMove(
                    ActiveBooked.VehicleInfo.CurrentLocation.Latitude,
                    ActiveBooked.VehicleInfo.CurrentLocation.Longitude,
                    () =>
                    {
                        if (ActiveBooked.VehicleInfo != null && !ActiveBooked.VehicleInfo.CurrentLocation.IsOrigin())
                            MapManager.MoveCenterCamera(ActiveBooked.VehicleInfo.CurrentLocation);
                    });
            }
        }

        /// <summary>
        /// Returns null when there is no vehicle or its position is the origin. Exactly one
        /// matching pin is reused. Duplicates are all removed and replaced by one new pin, which
        /// gets a new animation and starts turned toward the pickup.
        /// </summary>
        private Pin DrawVehicleMarker()
        {
            if (ActiveBooked.VehicleInfo == null ||
                ActiveBooked.VehicleInfo.IsOriginLocation())
            {
                return null;
            }

            var markers = GetVehicleMarker();
            if (markers != null)
            {
                if (markers.Count == 1)
                {
                    return markers[0];
                }
                if (markers.Count > 1)
                {
                    foreach (var marker1 in markers)
                    {
                        MapManager.RemoveMarker(marker1);
                    }
                    Log("DrawVehicleMarker xóa vì nhiều marker = ");
                }
            }

            var info = ActiveBooked.VehicleInfo;
            var vehicleMarker = MapManager.DrawVehicleMarker(
                BookingUtils.IcOnMap(info.CarType),
                new Position(info.CurrentLat, info.CurrentLng),
                info.VehiclePlate, ""
            );
            if (vehicleMarker == null) return null;
            _markerAnimation = new MarkerAnimation(vehicleMarker);
            _markerAnimation.Rotate(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            Log("DrawVehicleMarker Vehicle draw = " + vehicleMarker.Label);
            return vehicleMarker;
        }
        /// <summary>
        /// Copies the first car entry into the booking's vehicle, creating it if needed, and does
        /// nothing when there is no entry. Tracking sees the old position before it is replaced. A
        /// negative price is stored as 0. Full car-info messages also add sale amounts and the
        /// estimate-price flag from their JSON extension.
        /// </summary>
        private void UpdateVehicleInfo(ICarsInfoMessage carInfo)
        {
            var info = carInfo?.InfoMessages?.FirstOrDefault();

            if (info == null)
            {
                return;
            }

            if (ActiveBooked.VehicleInfo.IsNull())
            {
                ActiveBooked.VehicleInfo = new VehicleInfo();
            }
            ActiveBooked.VehicleInfo.VehicleNo = info.CarNo;
            ActiveBooked.VehicleInfo.VehiclePlate = info.VehiclePlate;
            ActiveBooked.VehicleInfo.Status = info.CarState;

            var position = new Position(info.Lat, info.Lng);

            TrackingProcess.PositionUpdated(ActiveBooked.VehicleInfo.CurrentLocation, position);

            ActiveBooked.VehicleInfo.CurrentLocation = position;
            ActiveBooked.VehicleInfo.PreLocation = ActiveBooked.VehicleInfo.CurrentLocation;
            ActiveBooked.VehicleInfo.VehicleImage = info.VehicleImage;
            ActiveBooked.VehicleInfo.VehicleColor = info.VehicleColor;
            ActiveBooked.VehicleInfo.VehicleName = info.VehicleName;
            ActiveBooked.VehicleInfo.VehicleTypeName = info.VehicleTypeName;
            ActiveBooked.VehicleInfo.CarType = info.SCarType;
            ActiveBooked.VehicleInfo.SeatNumber = info.SeatNumber;
            ActiveBooked.VehicleInfo.Distance = info.Distance;
            ActiveBooked.VehicleInfo.Price = info.Price > 0 ? info.Price : 0;
            ActiveBooked.VehicleInfo.LinkViewCar = info.LinkViewCar;

            if (carInfo is CarsInfoMessage2105 carinfo)
            {
                ActiveBooked.VehicleInfo.MoneySale = carinfo.MoneySale;
                ActiveBooked.VehicleInfo.PercentSale = carinfo.PercentSale;
                ActiveBooked.VehicleInfo.TotalMoney = carinfo.TotalMoney;

                // The extension is a JSON string. When it parses to null, IsEstimatePrice keeps
                // its previous value.
                var extension = carinfo.PropertyExtension.DeserializeJson<CarsInfo2105PropertyExtension>();
                if (extension != null)
                {
                    ActiveBooked.VehicleInfo.IsEstimatePrice = extension.IsEstimatePrice;
                }
            }

            ActiveBooked.VehicleInfo.AddBookedVehicle(ActiveBooked.VehicleInfo.VehiclePlate);

            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoUpdateVehicleInfo);
        }

        /// <summary>
        /// Replaces the whole driver object, so fields not copied from the car info are reset.
        /// </summary>
        private void UpdateDriverInfo(CarInfoModel carInfoModel)
        {
            ActiveBooked.DriverInfo = new DriverInfo()
            {
                DriverCode = carInfoModel.DriverCode,
                Name = carInfoModel.DriverName,
                Phone = carInfoModel.DriverPhone,
                Rating = carInfoModel.DriverRating,
                AvatarLink = carInfoModel.ImageLink,
                VehicleColor = carInfoModel.VehicleColor,
                VehicleName = carInfoModel.VehicleName,
                CompanyId = carInfoModel.CompanyId
            };
        }

        /// <summary>
        /// Redraws pickup and destinations, draws the first route line, stops the ripple and opens
        /// the driver-info screen.
        /// </summary>
        public void ShowCarInfo()
        {
            DrawMarkerBooking();
            TrackingProcess.DrawPolylineFirstTime();
            StopAnimation();
            BookingPageViewModel.NextFragment.ShowViewCarDriverInfoFragment();
        }

        /// <summary>
        /// Clears the map before drawing, so it can be called again without duplicate pins. The
        /// main destination gets the alternate icon when a second destination is valid. The second
        /// destination marker is always requested, so DstAddress2 must not be null.
        /// </summary>
        public void DrawMarkerBooking()
        {
            MapManager.Clear();

            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
            if (ActiveBooked.IsValidDstAddress2())
            {
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, Images.IcMarkerEnd1);
            }
            else
            {
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name);
            }
            MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, ActiveBooked.DstAddress2.Name);
        }

        public void OperatorDispatchingWaiting()
        {
            Log("operatorDispatchingWaiting >>>>>>>>>>>");
        }

        /// <summary>
        /// On a live session, a retryable cancel starts a new booking at once. Otherwise the text
        /// comes from the server or from a fallback chosen by restart state, a notification is
        /// posted while the app is stopped, and the user is offered a retry or sent home. The
        /// result is always true.
        /// </summary>
        private async Task<bool> IsProcessDriverCancelInSubApp(OperatorCancelMessage2151 cancelMessage)
        {
            Log($"isProccesDriverCancelInSubApp retryable = {cancelMessage.Retryable} isRestartAppRelogin = {IsRestartAppReLogin}");
            if (cancelMessage.Retryable && !IsRestartAppReLogin)
            {
                RetryBooking();
                return true;
            }

            string str;
            if (!string.IsNullOrWhiteSpace(cancelMessage.Message))
            {
                str = cancelMessage.Message;
            }
            else
            {
                str = !IsRestartAppReLogin ? NextRouteConfig.BookDriverCancel : NextRouteConfig.BookDriverReLoginFail;
            }

            if (CoreStore.Current.IsStopped)
            {
                RemoveNotification();
                NotificationManager.AddNotification(Core.Resources.Strings.DriverCancelBooking, str);
                MediaManager.PlayRingtone(3);
            }

            if (cancelMessage.Retryable)
            {
                ShowDriverCancelDialogHasRetry(str);
            }
            else
            {
                await LfPopupPage.DismissAll();
                ShowDriverCancelDialogNotRetry(str);
                ShowBookTaxiFragmentByCancel();
            }
            return true;
        }

        /// <summary>
        /// A no-car cancel always uses the company-reputation text, even if the server sent a
        /// message. For other types the server text is used when present. The trip-type helper
        /// decides how to show it.
        /// </summary>
        protected virtual void CancelBookingWhenNoCar(OperatorCancelMessage2151 cancelMessage = null)
        {
            string msg;
            if (cancelMessage != null && cancelMessage.CancelType == (byte)SubStep.NOT_CAR)
            {
                msg = string.Format(Core.Resources.Strings.ReLoginFailOperatorCancelNotCarInfo, ActiveBooked.Company.Reputation);
            }
            else
            {
                msg = !string.IsNullOrWhiteSpace(cancelMessage?.Message)
                    ? cancelMessage.Message
                    : string.Format(Core.Resources.Strings.ReLoginFailOperatorCancelNotCarInfo, ActiveBooked.Company.Reputation);
            }
            _viewCarTcpProcessByTripType.ShowCancelBookingWhenNoCar(msg);
        }

        /// <summary>
        /// Picks between the dialog that offers a new booking and the one that only informs.
        /// </summary>
        private void ShowDriverCancelDialog(string str, bool retryable)
        {
            Log($"ShowDriverCancelDialog str = {str} retryable = {retryable}");
            if (retryable)
            {
                ShowDriverCancelDialogHasRetry(str);
            }
            else
            {
                ShowDriverCancelDialogNotRetry(str);
            }
        }

        /// <summary>
        /// Informational only. Closing it does nothing further.
        /// </summary>
        private async void ShowDriverCancelDialogNotRetry(string str)
        {
            ViewCarDialog?.ShowUnitDialog(str);
        }

        /// <summary>
        /// Dismiss leaves for home through the cancel path; New starts a retry. The background
        /// cannot close it.
        /// </summary>
        private async void ShowDriverCancelDialogHasRetry(string str)
        {
            await PairDialog.Get().SetMessage(str)
                .SetCancelLabel(Core.Resources.Strings.BtnDismiss)
                .SetCancelAction(_ => ShowBookTaxiFragmentByCancel())
                .SetAcceptLabel(Core.Resources.Strings.BookButtonNew)
                .SetAcceptAction(pop => RetryBooking())
                .SetCloseWhenBackgroundIsClicked(false).Show();
        }

        /// <summary>
        /// Closes popups, clears the attempt's flags, timers and connection, and saves the old
        /// attempt as driver-missed or operator-cancelled before the state goes back to Start for
        /// the retry screen. Reset must come before the retry so the new attempt sees none of the
        /// old flags.
        /// </summary>
        public async void RetryBooking(bool isAckDriverMissed = false, bool noCar = false)
        {
            Log($"retryBooking >>>>>>>>>>>>>>> {isAckDriverMissed}");

            await LfPopupPage.DismissAll();

            Reset();
            CancelProcess();
            FinishBookingTaxiWhenCancel();

            ActiveBooked.State = isAckDriverMissed ? BookedStep.DriverMissed : BookedStep.OperatorCancel;
            BookedHistoryDao.UpdateState(ActiveBooked);
            RemoveVehicleMarker();
            MoveCameraToSrcPaddingBottom(new Thickness(0, 0, 0, BookingPageViewModel.ActiveFragmentViewModel.HeightView));

            ActiveBooked.State = BookedStep.Start;
            BookingPageViewModel.NextFragment.ShowViewCarFragmentByRetry(BookingPageViewModel);
        }

        private void MoveCameraToSrcPaddingBottom(Thickness thickness)
        {
        }

        /// <summary>
        /// Pending timers are cancelled before the dispatch payload is applied.
        /// </summary>
        private void DoOperatorDispatchingMessage(BaMessage baMessage)
        {
            CancelProcess();
            var operatorDispatching = baMessage.GetContentData<OperatorDispatchingMessage2116>();
            DoOperatorDispatching(operatorDispatching);
        }

        private void DoOperatorDispatching(OperatorDispatchingMessage2116 message)
        {
        }

        /// <summary>
        /// Stops the marker animation and empties the dialog cache right away. The hide, map clear
        /// and navigation wait 500 ms and then run on the main thread.
        /// </summary>
        private async void GoToHomePage(BookingFragmentByTrip type)
        {
            _markerAnimation?.StopMove();
            ViewCarDialog.Clear();
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                BookingPageViewModel.HomeTopAlert.Hide(MainAlertPriority.DisconnectServer);
                MapManager.Clear();
                BookingPageViewModel.NextFragment.ShowBookingFragmentOfTrip(type);
            });
        }

        /// <summary>
        /// Ends the session and its timers. The failure counter resets and AppBookId returns to 0,
        /// so logs after this carry no booking tag.
        /// </summary>
        public void DisconnectAll()
        {
            Log("ViewCarViewModel disconnectAll >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            ResetCheckingFailReLogin();
            AppBookId = 0;
            WorkerThreadTcp.Instance.KillConnection();
            CancelProcess();
        }

        /// <summary>
        /// Allows a terminal relogin failure only after three ordinary failures have been counted.
        /// </summary>
        private bool IsAbleToFailReLogin()
        {
            return _numberOfFailReLogin >= 3;
        }

        private void ContinueToCheckFailReLogin()
        {
            _numberOfFailReLogin++;
        }

        private void ResetCheckingFailReLogin()
        {
            _numberOfFailReLogin = 0;
        }

        /// <summary>
        /// The booking is saved as client-cancelled before the alert appears. Navigation home with
        /// the error state follows after Show completes.
        /// </summary>
        public async void ShowBookingErrorAlert(AbstractPopup alert)
        {
            Log("showBookingErrorAlert >>>>>>>>>>>>>>>>>>>>>>>");
            UpdateCancelBook();
            await alert.Show();
            ShowBookTaxiFragmentByError();
        }

        /// <summary>
        /// Saves the client-cancel state to history; the in-memory booking keeps that state
        /// afterwards.
        /// </summary>
        public void UpdateCancelBook()
        {
            ActiveBooked.State = BookedStep.ClientCancel;
            BookedHistoryDao.UpdateState(ActiveBooked);
        }

        public void FinishSuccessBookingToHome()
        {
            Log("finishSuccessBookingToHome >>>>>>>>>>>>>>>>>>>>>>>>");
            UpdateSuccessBooking();
            ShowBookTaxiFragmentByDone();
        }

        /// <summary>
        /// Saves the trip as done and no longer booking, which is the state history keeps for
        /// completed trips.
        /// </summary>
        private void UpdateSuccessBooking()
        {
            ActiveBooked.State = BookedStep.Done;
            ActiveBooked.TripStep = TripStep.Done;
            ActiveBooked.IsBooking = false;
            BookedHistoryDao.UpdateState(ActiveBooked);
        }

        /// <summary>
        /// Virtual default with no favourite companies, for subclasses to supply a list.
        /// </summary>
        public virtual List<int> GetFavCompany()
        {
            return new List<int>();
        }

        /// <summary>
        /// Every exit to the booking screen stops the ripple and drops the connection before
        /// navigation starts.
        /// </summary>
        private void ShowBookTaxiFragment(BookingFragmentByTrip type)
        {
            Log("ViewCarViewModel ShowBookTaxiFragment >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            StopAnimation();
            DisconnectAll();
            GoToHomePage(type);
        }

        private void ShowBookTaxiFragmentByDone()
        {
            ShowBookTaxiFragment(BookingFragmentByTrip.BackWithDoneStateAndLoad);
        }

        public void ShowBookTaxiFragmentByCancel()
        {
            ShowBookTaxiFragment(BookingFragmentByTrip.BackFromViewCarWhenCancel);
        }

        public void ShowBookTaxiFragmentByError()
        {
            ShowBookTaxiFragment(BookingFragmentByTrip.BackFromViewCarWhenError);
        }

        public void ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip bookingFragmentByTrip = BookingFragmentByTrip.BackFromViewCarWhenNoCar)
        {
            ShowBookTaxiFragment(bookingFragmentByTrip);
        }

        /// <summary>
        /// Cancels every pending timer and request, including the connection attempt. All except
        /// ProcessLogin are also set to null, so later ?.Cancel calls on them do nothing.
        /// </summary>
        private void CancelProcess()
        {
            CancelProcessConnect();
            ProcessLogin?.Cancel();
            ProcessInitBook?.Cancel();
            ProcessInitBook = null;
            ProcessWaitCarInfo?.Cancel();
            ProcessWaitCarInfo = null;
            ProcessClientCancel?.Cancel();
            ProcessClientCancel = null;
            ProcessWaitDriverMissed?.Cancel();
            ProcessWaitDriverMissed = null;
            ProcessCommandInfo?.Cancel();
            ProcessCommandInfo = null;
        }

        /// <summary>
        /// The ripple shows while the app waits for a car; StopAnimation hides it once a car or an
        /// end state arrives.
        /// </summary>
        private void StartAnimation()
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleRipple, true);
        }

        protected void StopAnimation()
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleRipple, false);
        }

        /// <summary>
        /// Gives up on the booking after the connection fails: disconnects, goes home with the
        /// error state and tells the user the server is unreachable.
        /// </summary>
        public void TcpConnectFail()
        {
            Log("TcpConnectFail >>>>>>>>");
            DisconnectAll();
            ShowBookTaxiFragmentByError();
            ViewCarDialog.ShowUnitDialog(Core.Resources.Strings.NotConnectedServer);
        }

        /// <summary>
        /// Stops the connection retries, starts the TCP worker with this object in both handler
        /// roles, and sends the login. A failure at either step disconnects and goes through the
        /// connection-failure path.
        /// </summary>
        public void TcpConnectSuccess()
        {
            Log("TcpConnectSuccess >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            CancelProcessConnect();
            try
            {
                WorkerThreadTcp.Instance.Start(this, this);
                ProcessLogin = new ProcessLogin(this);
                ProcessLogin.Execute();
            }
            catch (Exception)
            {
                ConnectionManager.Get().Disconnect();
                TcpConnectFail();
            }
        }

        /// <summary>
        /// Cancels the connection attempt and clears it, so a later start creates a new one.
        /// </summary>
        private void CancelProcessConnect()
        {
            ProcessConnection?.Cancel();
            ProcessConnection = null;
        }

        /// <summary>
        /// Does nothing without a network connection. Otherwise the pickup-to-vehicle distance in
        /// metres, scaled by Constants.RatioDistance, is compared with the invite threshold. At or
        /// beyond it the user must confirm meeting the car; closer than that the meeting is
        /// confirmed directly.
        /// </summary>
        public async void ConfirmMeetCar()
        {
            if (!UiUtils.CheckConnection()) return;

            var minDistance = Location.CalculateDistance(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng,
                                  ActiveBooked.VehicleInfo.CurrentLat, ActiveBooked.VehicleInfo.CurrentLng,
                                  DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance;
            Log("confirmMeetCar minDistance = ", minDistance);
            if (minDistance >= _maxDistanceForInvite)
            {
                await ViewCarDialog.ShowBookMeetCarConfirm();
            }
            else
            {
                HasMeetCar();
            }
        }

        /// <summary>
        /// The config decides how a reason is collected. The list theme opens a reason page that
        /// calls back with the choice. The input theme or IsReasonCancel opens a text editor that
        /// requires a connection and non-empty text. Without a reason step, the network is checked.
        /// A connection still being set up cancels directly. After an invite the user may cancel or
        /// cancel and call the driver. Otherwise the generic cancel prompt appears.
        /// </summary>
        public async void AskUserForCancel(CarInfoConfig carInfoConfig)
        {
            if (carInfoConfig.CancelReasonTheme == CancelReasonThemeEnum.List)
            {
                PageMap.Next(new TripCancelPage(new TripCancelPageParam()
                {
                    ActiveBooked = ActiveBooked,
                    CallBack = TripCancelWithReasonCallback
                }));
                return;
            }

            if (carInfoConfig.IsReasonCancel || carInfoConfig.CancelReasonTheme == CancelReasonThemeEnum.Input)
            {
                await LfPopupPage.Show(new EditorPopupPage(new EditorPopupParam(NextRouteConfig.EntryReasonCancel,
                    b =>
                    {
                        if (ConnectState != NetworkStatus.Connected)
                        {
                            Toast.Show(Core.Resources.Strings.NotConnectedServer);
                        }
                        else if (string.IsNullOrWhiteSpace(b))
                        {
                            Toast.Show(Core.Resources.Strings.EntryReasonCancelEmpty);
                        }
                        else
                        {
                            CancelBookTaxi(b);
                        }
                    })));
                return;
            }

            if (UiUtils.CheckConnection() == false)
            {
                return;
            }
            // While the TCP link is still being set up, the cancel goes straight to CancelBookTaxi
            // with no prompt.
            if (ConnectState == NetworkStatus.Connecting)
            {
                CancelBookTaxi();
                return;
            }
            if (ConnectState != NetworkStatus.Connected)
            {
                Toast.Show(Core.Resources.Strings.NotConnectedServer);
            }
            else if (IsMessage(BaMessageType.INVITE))
            {
                await TripleDialog.Get().SetMessage(NextRouteConfig.BookInviteUserCancel)
                    .SetAskLabel(Core.Resources.Strings.BtnDismiss)
                    .SetCancelLabel(NextRouteConfig.BookCancelBtn)
                    .SetCancelAction(popup => CancelBookTaxi())
                    .SetAcceptLabel(Core.Resources.Strings.BtnCallDriver)
                    .SetAcceptAction(p =>
                    {
                        CancelBookTaxi();
                        if (!string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo?.Phone))
                        {
                            Utils.CallPhone(ActiveBooked.DriverInfo?.Phone);
                        }

                    }).Show();
            }
            else
            {
                BookingUtils.ShowTripCancelPopup(() => CancelBookTaxi());
            }
        }

        /// <summary>
        /// Forwards the reasons chosen on the cancel page as the message extension, with no
        /// free-text reason.
        /// </summary>
        private void TripCancelWithReasonCallback(ClientCancelPropertyExtension obj)
        {
            CancelBookTaxi(null, obj);
        }

        /// <summary>
        /// After an operator cancel, only the local cancel runs. A second client cancel is ignored,
        /// and without a network the user sees a failure toast. Otherwise the cancel is flagged,
        /// timers stop and the state is saved. Before a successful login there is no server
        /// session, so the cancel finishes locally. After login the request is sent and the
        /// CANCEL_BOOK_ON_DISPATCH_ACK reply completes it.
        /// </summary>
        private void CancelBookTaxi(string msg = null, ClientCancelPropertyExtension extension = null)
        {
            Log("cancelBookTaxi: hủy đặt xe BookCode = " + ActiveBooked.BookCode + "; " +
                $"ClientCancel = {IsMessage(BaMessageType.CLIENT_CANCEL)}; " +
                $"OperatorCancel = {IsMessage(BaMessageType.OPERATOR_CANCEL)}");
            if (IsMessage(BaMessageType.OPERATOR_CANCEL))
            {
                DoClientCancelMessage();
                return;
            }
            if (IsMessage(BaMessageType.CLIENT_CANCEL))
            {
                return;
            }
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Core.Resources.Strings.BookedTaxiCancelFail);
                return;
            }
            MMessageStatus.Set(BaMessageType.CLIENT_CANCEL, true);
            CancelProcess();
            StopAnimation();
            ActiveBooked.State = _isCancelBookOnDispatching ? BookedStep.DriverMissed : BookedStep.ClientCancel;
            BookedHistoryDao.UpdateState(ActiveBooked);
            if (!IsMessage(BaMessageType.LOGIN_ACK))
            {
                DoClientCancelMessage();
                return;
            }
            // The reason extension is serialised to JSON with Newtonsoft, or sent as an empty
            // string when there is none.
            var clientCancelMessage = new ClientCancelMessage1251(1) { Msg = msg, PropertyExtension = extension != null ? JsonConvert.SerializeObject(extension) : string.Empty };
            ProcessClientCancel = new ProcessClientCancel(this, clientCancelMessage).StartImmediate();
        }

        private void RemoveVehicleMarker()
        {
        }

        /// <summary>
        /// Every entry carries the tag and AppBookId, so log lines from one booking attempt can be
        /// grouped.
        /// </summary>
        public void Log(string tag, object log = null)
        {
            Logger.Debug($"ViewCarTcpProcess {tag} {AppBookId}>>>>>", log);
        }

        /// <summary>
        /// Trip messages are stamped with the booking's current BookCode just before sending, so
        /// callers never set it themselves.
        /// </summary>
        public override void SendMessage(AbstractSentMessage message)
        {
            if (message is IMessageOfTrip trip)
            {
                trip.BookId = ActiveBooked.BookCode;
            }
            base.SendMessage(message);
        }

        /// <summary>
        /// Passes a route line with its endpoints to the map manager.
        /// </summary>
        public void DrawPolyline(Position from, Position to, string responsePolyline)
        {
            MapManager.DrawPolyline(from, to, responsePolyline);
        }

        /// <summary>
        /// Removes the route line from the map.
        /// </summary>
        public void ClearPolyline()
        {
            MapManager.ClearPolyline();
        }

        private void ReLoginFailOldVersion()
        {
            GoToHomePage(BookingFragmentByTrip.BackFromViewCarWhenError);
        }

        private void ReLoginFailOldVersionFeature()
        {
            GoToHomePage(BookingFragmentByTrip.BackFromViewCarWhenError);
        }
    }
}
