/*
 * Holds three bindable text values for a scheduled booking entry: a vehicle image, a schedule time
 * and driver info. Each setter raises change notification through SetProperty.
 */
using System;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Dashboard
{
    public class BookScheduleViewModel : LabelViewModel
    {
        private string _vehicleImage;
        private string _bookScheduleTime;
        private string _driverInfo;

        public string VehicleImage
        {
            get => _vehicleImage;
            set => SetProperty(ref _vehicleImage, value);
        }

        public string BookScheduleTime
        {
            get => _bookScheduleTime;
            set => SetProperty(ref _bookScheduleTime, value);
        }

        public string DriverInfo
        {
            get => _driverInfo;
            set => SetProperty(ref _driverInfo, value);
        }

        /// <summary>
        /// Both arguments are optional; omitting them passes null and 500 unchanged to the
        /// LabelViewModel base.
        /// </summary>
        public BookScheduleViewModel(Action action = null, long timeDelayForSecondTap = 500) :
            base(action, timeDelayForSecondTap)
        {
        }
    }
}
