/*
 * Turns one scheduled trip into display values for a driver-info popup: driver and company name,
 * vehicle, rating, avatar, comment, and which emergency buttons to show. UpdateParam stores the
 * order and fills every bindable property from it and from the alert-emergency config, so it must
 * run before any command fires, since all three commands read the stored order. The contact
 * command closes the popup and then opens a contact view, the warning command sends an emergency
 * report, and the share command opens the vehicle-tracking link.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.ViewCar
{
    public class DriverInfoPopupViewModel : BindableBase
    {
        private string _driverAndCompanyName;
        public string DriverAndCompanyName
        {
            get => _driverAndCompanyName;
            set => SetProperty(ref _driverAndCompanyName, value);
        }

        private string _vehicleNo;
        public string VehicleNo
        {
            get => _vehicleNo;
            set => SetProperty(ref _vehicleNo, value);
        }

        private string _vehicleName;
        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }
        
        private string _ratingNumber;
        public string RatingNumber
        {
            get => _ratingNumber;
            set => SetProperty(ref _ratingNumber, value);
        }
        
        private string _linkAvatar;
        public string LinkAvatar
        {
            get => _linkAvatar;
            set => SetProperty(ref _linkAvatar, value);
        }
        
        private string _comment;
        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }
        
        private bool _isVisibleShare;
        public bool IsVisibleShare
        {
            get => _isVisibleShare;
            set => SetProperty(ref _isVisibleShare, value);
        }
        
        private bool _isVisibleEContact;
        public bool IsVisibleEContact
        {
            get => _isVisibleEContact;
            set => SetProperty(ref _isVisibleEContact, value);
        }
        
        private bool _isVisibleWarning;
        public bool IsVisibleWarning
        {
            get => _isVisibleWarning;
            set => SetProperty(ref _isVisibleWarning, value);
        }
        
        public DelegateCommand EContactCommand { get; set; }
        public DelegateCommand EmergencyWarningCommand { get; set; }
        public DelegateCommand EmergencyShareCommand { get; set; }
        /// <summary>
        /// Set only by UpdateParam and read by every command handler, so it holds whichever order
        /// was passed last.
        /// </summary>
        private ScheduleOrder ScheduleOrder { get; set; }

        public Shared.Business.Components.Home.ViewCar.TripInfoView.LinkViewCarModel LinkViewCarModel { get; set; }

        /// <summary>
        /// All three commands get the same 500 argument, and the share command uses the model
        /// created here, which UpdateParam later fills.
        /// </summary>
        public DriverInfoPopupViewModel()
        {
            EContactCommand = new DelegateCommand(EContactExecute, 500);
            EmergencyWarningCommand = new DelegateCommand(EmergencyWarningExecute, 500);
            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute, 500);
            LinkViewCarModel = new TripInfoView.LinkViewCarModel();
        }

        /// <summary>
        /// Steps 1 and 2 read only the order, while step 3 also depends on the runtime config, so a
        /// config change is picked up on the next call.
        /// </summary>
        public void UpdateParam(ScheduleOrder scheduleOrder)
        {
            ScheduleOrder = scheduleOrder;

            // 1 - Update Display basic info - Driver and Vehicle
            var companyName = BookingUtils.GetCompanyName(ScheduleOrder.DriverInfo?.CompanyId);
            // With name "An" and company "X" this gives "An - X"; a blank company drops the
            // separator and gives "An", and a null DriverInfo leaves only the suffix.
            DriverAndCompanyName = ScheduleOrder.DriverInfo?.Name + (string.IsNullOrWhiteSpace(companyName) ? string.Empty : $" - {companyName}");
            VehicleNo = ScheduleOrder.VehicleInfo?.VehicleNo?.Trim();
            VehicleName = ScheduleOrder.VehicleInfo?.VehicleName?.Trim();
            RatingNumber = BookingUtils.FormatRating(ScheduleOrder.DriverInfo?.Rating);
            UpdateLinkAvatar();
            
            // 2 - Update Comment
            Comment = ScheduleOrder.Comment;
            
            // 3 - Update Emergency Info
            var assistanceConfig = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY", null);
            // Share needs both the config flag and a non-blank vehicle link, because
            // EmergencyShareExecute opens that link.
            IsVisibleShare = !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo?.LinkViewCar) && assistanceConfig.Share;
            // Contact is shown only in the CaughtCar or Done state, and only when the config
            // allows it.
            IsVisibleEContact = assistanceConfig.IsContact && (ScheduleOrder.State == BookedStep.CaughtCar || ScheduleOrder.State == BookedStep.Done);
            IsVisibleWarning = assistanceConfig.Warning;
            LinkViewCarModel.VehicleName = ScheduleOrder.VehicleInfo?.VehicleName;
            LinkViewCarModel.VehiclePlate = ScheduleOrder.VehicleInfo?.VehiclePlate;
            LinkViewCarModel.DriverName = ScheduleOrder.DriverInfo?.Name;
        }
        
        /// <summary>
        /// When the driver is missing or the path fails the image check, LinkAvatar is not reset,
        /// so it keeps any value set for an earlier order.
        /// </summary>
        private void UpdateLinkAvatar()
        {
            if (ScheduleOrder.DriverInfo != null && Utils.IsValidImagePath(ScheduleOrder.DriverInfo.AvatarLink))
            {
                LinkAvatar = ScheduleOrder.DriverInfo.AvatarLink;
            }
        }

        /// <summary>
        /// The popup is awaited closed before the contact view opens. As async void, the command
        /// does not wait for this to finish.
        /// </summary>
        private async void EContactExecute()
        {
            //Dismiss current pop-up
            await LfPopupPage.DismissAsync();
            //Show pop-up
            BookingUtils.ShowContactExecute(ScheduleOrder.BookId, ScheduleOrder.Comment);
        }

        private void EmergencyWarningExecute()
        {
            ReportEmergency(AlertEmergencyType.Warning, ScheduleOrder);
        }

        /// <summary>
        /// Static so other callers can report an emergency for any order, not just this popup's.
        /// The request takes the user phone and current position from SessionStore and the vehicle
        /// and driver details from the order, with absent parts sent as null.
        /// </summary>
        public static async void ReportEmergency(AlertEmergencyType emergencyType, ScheduleOrder scheduleOrder)
        {
            var http = new AlertEmergencyController()
                .OnSubscribe(new AlertEmergencyRequest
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
                });
            // The error handler always shows the failure toast.
            await http
                .OnError((i, response) =>
                {
                    Toast.Show(Strings.AlertEmergencyRequestFail, ToastDuration.Short);
                })
                .OnComplete(response =>
                {
                    // A completed call can still fail: the success toast appears only when
                    // response.Status is true, and otherwise the failure toast is shown.
                    Toast.Show(response.Status ? Strings.AlertEmergencyRequestSucceed : Strings.AlertEmergencyRequestFail, ToastDuration.Short);
                });
        }

        /// <summary>
        /// Passes the link that IsVisibleShare checked, plus the model holding the vehicle name,
        /// plate and driver name copied in UpdateParam.
        /// </summary>
        private void EmergencyShareExecute()
        {
            BookingUtils.ShowLinkViewCar(ScheduleOrder.VehicleInfo.LinkViewCar, LinkViewCarModel);
        }
    }
}
