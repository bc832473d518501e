/*
 * Holds the driver details shown for a delivery as bindable properties, plus two commands for
 * calling the driver and opening more detail. Each setter writes through SetProperty from
 * ViewViewModel instead of assigning its field directly, and the owner fills in the values and
 * assigns the commands.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class DriverInfoProperty : ViewViewModel
    {
        private string _driverName;
        private string _vehiclePlate;
        private string _linkAvatar;
        /// <summary>
        /// The rating is kept as text rather than a number, so it is shown exactly as given.
        /// </summary>
        private string _ratingNumber;
        private bool _isVisibleDetailDriverInfo;
        private string _vehicleKind;
        public string RatingNumber
        {
            get { return _ratingNumber; }
            set { SetProperty(ref _ratingNumber, value); }
        }
        public string DriverName
        {
            get { return _driverName; }
            set { SetProperty(ref _driverName, value); }
        }

        public string VehiclePlate
        {
            get { return _vehiclePlate; }
            set { SetProperty(ref _vehiclePlate, value); }
        }

        public string VehicleKind
        {
            get { return _vehicleKind; }
            set { SetProperty(ref _vehicleKind, value); }
        }

        public string LinkAvatar
        {
            get { return _linkAvatar; }
            set { SetProperty(ref _linkAvatar, value); }
        }

        public bool IsVisibleDetailDriverInfo
        {
            get { return _isVisibleDetailDriverInfo; }
            set { SetProperty(ref _isVisibleDetailDriverInfo, value); }
        }

        /// <summary>
        /// Both commands are auto-properties with no default, so they stay null until assigned.
        /// </summary>
        public DelegateCommand CallDriverCommand { get; set; }
        public DelegateCommand DetailDriverInfoCommand { get; set; }

    }
}
