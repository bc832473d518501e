/*
 * Fills a trip-information popup with the driver, vehicle, address, comment and price details of
 * one booked order, and wires three commands for contacting, raising an emergency alert and
 * sharing a vehicle link. UpdateParam must run before any command fires, because it stores the
 * ScheduleOrder that the command handlers read. Addresses and the other-user label come from the
 * shared SessionStore.ActiveBooked, not from the order passed in, so both need to describe the
 * same booking. The ALERT_EMERGENCY config object decides whether the share, contact and warning
 * actions are shown.
 */
using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
    public class TripInfoPopupViewModel : ViewModel
    {
        /// <summary>
        /// Replaced by a new price view on every UpdateParam call through UpdatePrice.
        /// </summary>
        View _paymentView;
        public View PaymentView { get => _paymentView; set => SetProperty(ref _paymentView, value); }

        private string _driverName;
        public string DriverName { get => _driverName; set => SetProperty(ref _driverName, value); }

        private string _vehicleNo;
        public string VehicleNo { get => _vehicleNo; set => SetProperty(ref _vehicleNo, value); }

        private string _vehicleName;
        public string VehicleName { get => _vehicleName; set => SetProperty(ref _vehicleName, value); }

        private string _ratingNumber;
        public string RatingNumber { get => _ratingNumber; set => SetProperty(ref _ratingNumber, value); }

        private string _linkAvatar;
        public string LinkAvatar { get => _linkAvatar; set => SetProperty(ref _linkAvatar, value); }

        private string _fromAddressStr;
        public string FromAddressStr { get => _fromAddressStr; set => SetProperty(ref _fromAddressStr, value); }
        private string _toAddressStr;
        public string ToAddressStr { get => _toAddressStr; set => SetProperty(ref _toAddressStr, value); }

        /// <summary>
        /// LeftIcon and LeftIconOver are always set together in UpdateAddress, and which pair is
        /// used depends only on whether a second destination address exists.
        /// </summary>
        private string _leftIcon;
        public string LeftIcon { get => _leftIcon; set => SetProperty(ref _leftIcon, value); }
        private string _leftIconOver;
        public string LeftIconOver { get => _leftIconOver; set => SetProperty(ref _leftIconOver, value); }
        private string _toAddress2Str;
        public string ToAddress2Str { get => _toAddress2Str; set => SetProperty(ref _toAddress2Str, value); }

        private bool _isVisibleToAddress;
        public bool IsVisibleToAddress { get => _isVisibleToAddress; set => SetProperty(ref _isVisibleToAddress, value); }

        private bool _isVisibleToAddress2;
        public bool IsVisibleToAddress2 { get => _isVisibleToAddress2; set => SetProperty(ref _isVisibleToAddress2, value); }
        private string _comment;
        public string Comment { get => _comment; set => SetProperty(ref _comment, value); }
        

        private bool _isVisibleShare;
        public bool IsVisibleShare { get => _isVisibleShare; set => SetProperty(ref _isVisibleShare, value); }

        private bool _isVisibleEContact;
        public bool IsVisibleEContact { get => _isVisibleEContact; set => SetProperty(ref _isVisibleEContact, value); }

        private bool _isVisibleWarning;
        public bool IsVisibleWarning { get => _isVisibleWarning; set => SetProperty(ref _isVisibleWarning, value); }

        private LabelViewModel<User> _bookOtherUser;
        public LabelViewModel<User> BookOtherUser { get => _bookOtherUser; set => SetProperty(ref _bookOtherUser, value); }

        /// <summary>
        /// Read from SessionStore on every access, so it reflects whichever booking the session
        /// holds at that moment.
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public DelegateCommand EContactCommand { get; set; }
        public DelegateCommand EmergencyWarningCommand { get; set; }
        public DelegateCommand EmergencyShareCommand { get; set; }

        /// <summary>
        /// Stays null until UpdateParam runs, and every command handler reads it.
        /// </summary>
        private ScheduleOrder ScheduleOrder { get; set; }

        public LinkViewCarModel LinkViewCarModel { get; set; }

        public TripInfoPopupViewModel()
        {
            EContactCommand = new DelegateCommand(EContactExecute, 500);
            EmergencyWarningCommand = new DelegateCommand(EmergencyWarningExecute, 500);
            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute, 500);

            // Created once and overwritten field by field in each UpdateParam, so the share
            // command sends the driver and vehicle of the latest order.
            LinkViewCarModel = new LinkViewCarModel();

            // Starts with an empty User so that bindings to Text have an object before the first
            // UpdateParam.
            BookOtherUser = new LabelViewModel<User> { Text = new User() };
        }

        /// <summary>
        /// Call from my view
        /// </summary>
        public void UpdateParam(ScheduleOrder scheduleOrder)
        {
            // VehicleInfo is read without a null check below, so callers must pass an order that
            // carries vehicle info, while a missing DriverInfo only leaves the name and rating
            // inputs null.
            ScheduleOrder = scheduleOrder;

            DriverName = ScheduleOrder.DriverInfo?.Name;

            var vehicleInfo = ScheduleOrder.VehicleInfo;
            VehicleNo = vehicleInfo.VehicleNo;

            // For example, name "Vios" with color "White" gives "Vios | White", while a null or
            // empty color gives just "Vios".
            if (string.IsNullOrEmpty(vehicleInfo.VehicleColor))
            {
                VehicleName = vehicleInfo.VehicleName;
            }
            else
            {
                VehicleName = $"{vehicleInfo.VehicleName} | {vehicleInfo.VehicleColor}";
            }

            RatingNumber = BookingUtils.FormatRating(ScheduleOrder.DriverInfo?.Rating);

            UpdateLinkAvatar();

            Comment = ScheduleOrder.Comment;

            // Share needs both a non-blank LinkViewCar and config.Share; contact needs
            // config.IsContact and a state of CaughtCar or Done; warning follows config.Warning
            // alone.
            var config = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY");
            IsVisibleShare = !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo?.LinkViewCar) && config.Share;

            IsVisibleEContact = config.IsContact &&
                                (ScheduleOrder.State == BookedStep.CaughtCar || ScheduleOrder.State == BookedStep.Done);

            IsVisibleWarning = config.Warning;

            LinkViewCarModel.VehicleName = ScheduleOrder.VehicleInfo?.VehicleName;
            LinkViewCarModel.VehiclePlate = ScheduleOrder.VehicleInfo?.VehiclePlate;
            LinkViewCarModel.DriverName = ScheduleOrder.DriverInfo?.Name;

            UpdateAddress();

            UpdatePrice();
            UpdateBookOtherUser();
        }

        private void UpdateBookOtherUser()
        {
            // A null OtherUser clears the label text and hides it in the same step.
            BookOtherUser.Text = ActiveBooked.OtherUser;
            BookOtherUser.IsVisible = ActiveBooked.OtherUser != null;
        }

        private void UpdateAddress()
        {
            // SrcAddress, DstAddress and DstAddress2 are dereferenced directly, and a destination
            // row is hidden when its formatted address is null or empty.
            FromAddressStr = ActiveBooked.SrcAddress.FormattedAddress;

            ToAddressStr = ActiveBooked.DstAddress.FormattedAddress;
            IsVisibleToAddress = !string.IsNullOrEmpty(ToAddressStr);
            ToAddress2Str = ActiveBooked.DstAddress2.FormattedAddress;
            IsVisibleToAddress2 = !string.IsNullOrEmpty(ToAddress2Str);
            // A second destination switches to the alternate glyph and sets the overlay value;
            // otherwise the overlay is cleared.
            if (IsVisibleToAddress2)
            {
                LeftIconOver = "1";
                LeftIcon = "\uF041";
            }
            else
            {
                LeftIconOver = string.Empty;
                LeftIcon = "\uF3C5";
            }
        }

        private void UpdateLinkAvatar()
        {
            // When the avatar link is missing or fails the image-path check, LinkAvatar is left
            // unchanged, so it keeps the value from an earlier call, or null on the first call.
            if (ScheduleOrder.DriverInfo != null && Utils.IsValidImagePath(ScheduleOrder.DriverInfo.AvatarLink))
            {
                LinkAvatar = ScheduleOrder.DriverInfo.AvatarLink;
            }
        }

        private async void EContactExecute()
        {
            // The popup is dismissed first and the call is awaited, so the contact flow opens only
            // after the popup has closed.
            await LfPopupPage.DismissAsync();

            BookingUtils.ShowContactExecute(ScheduleOrder.BookId, ScheduleOrder.Comment);
        }

        private void EmergencyWarningExecute()
        {
            ReportEmergency(AlertEmergencyType.AlertEmegencyV1, ScheduleOrder);
        }

        /// <summary>
        /// Builds the alert from the session user's phone and current coordinates plus the order's
        /// driver and vehicle fields; null-propagation sends nulls for any missing driver or
        /// vehicle info instead of throwing.
        /// </summary>
        private static async void ReportEmergency(AlertEmergencyType emergencyType, ScheduleOrder scheduleOrder)
        {
            var request = new AlertEmergencyRequest
            {
                UserPhone = SessionStore.User.Phone,
                BookId = scheduleOrder.BookId,
                Lat = SessionStore.CurrentLat.Float(),
                Lng = SessionStore.CurrentLng.Float(),
                VehiclePlate = scheduleOrder.VehicleInfo?.VehiclePlate,
                DriverCode = scheduleOrder.DriverInfo?.DriverCode,
                VehiclePrivateCode = scheduleOrder.VehicleInfo?.VehicleNo,
                DisplayName = scheduleOrder.DriverInfo?.Name,
                DriverPhone = scheduleOrder.DriverInfo?.Phone,
                VehicleImage = scheduleOrder.VehicleInfo?.VehicleImage,
                VehicleColor = scheduleOrder.VehicleInfo?.VehicleColor,
                VehicleName = scheduleOrder.VehicleInfo?.VehicleName,
                LinkViewCar = scheduleOrder.VehicleInfo?.LinkViewCar,
                EmergencyType = (int)emergencyType
            };

            var controller = new AlertEmergencyController();

            // The user sees a failure toast either when the call errors or when the response
            // returns Status false; the success toast appears only for Status true.
            await controller.OnSubscribe(request)
                .OnError((_, alertEmergencyResponse) =>
                {
                    Toast.Show(Strings.AlertEmergencyRequestFail);
                })
                .OnComplete(alertEmergencyResponse =>
                {
                    Toast.Show(alertEmergencyResponse.Status
                        ? Strings.AlertEmergencyRequestSucceed
                        : Strings.AlertEmergencyRequestFail);
                });
        }

        private void EmergencyShareExecute()
        {
            // The share action is shown only when this link is non-blank, which is what
            // UpdateParam checks before making it visible.
            var url = ScheduleOrder.VehicleInfo.LinkViewCar;

            BookingUtils.ShowLinkViewCar(url, LinkViewCarModel);
        }

        private void UpdatePrice()
        {
            // A new view instance is built on each call, replacing any earlier one.
            var priceView = new PriceAlertViewV2();

            PaymentView = priceView;
        }
    }

    /// <summary>
    /// Holds the driver name, plate and vehicle name that are handed with the link to
    /// BookingUtils.ShowLinkViewCar.
    /// </summary>
    public class LinkViewCarModel
    {
        public string DriverName { get; set; }
        public string VehiclePlate { get; set; }
        public string VehicleName { get; set; }
    }
}
