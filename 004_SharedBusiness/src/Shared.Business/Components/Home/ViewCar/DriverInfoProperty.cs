/*
 * Holds the driver, vehicle and rating text shown on the trip cancel page, and each setter goes
 * through SetProperty so that bound views can pick up changes.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.ViewCar
{
    public class DriverInfoProperty : BindableBase
    {
        private string _driverName;

        public string DriverName
        {
            get { return _driverName; }
            set { SetProperty(ref _driverName, value); }
        }

        private string _vehiclePlate;

        public string VehiclePlate
        {
            get { return _vehiclePlate; }
            set { SetProperty(ref _vehiclePlate, value); }
        }

        private string _vehicleType;

        public string VehicleType
        {
            get { return _vehicleType; }
            set { SetProperty(ref _vehicleType, value); }
        }

        private string _linkAvatar;

        public string LinkAvatar
        {
            get { return _linkAvatar; }
            set { SetProperty(ref _linkAvatar, value); }
        }

        private string _ratingNumber;

        /// <summary>
        /// Kept as a string because it holds already formatted display text, not a numeric rating.
        /// </summary>
        public string RatingNumber
        {
            get { return _ratingNumber; }
            set { SetProperty(ref _ratingNumber, value); }
        }
    }
}
