/*
 * Multi-binding converters that highlight the selected vehicle type. Each one compares the item's
 * VehicleTypeModel in values[0] with the selected one in values[1] by Model.VehicleId, and returns
 * the active value on a match and the inactive value otherwise.
 */
using System;
using System.Globalization;
using Shared.Business.Components.Home.Confirm;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    public class VehicleTypeBgColorConverter : IMultiValueConverter
    {
        private readonly Color _vehicleTypeBgInActive;
        private readonly Color _vehicleTypeBgActive;

        public VehicleTypeBgColorConverter()
        {
            _vehicleTypeBgInActive = Color.FromHex("#F0F2F6");
            _vehicleTypeBgActive = Color.FromHex("#E0DEF0");
        }

        /// <summary>
        /// Any exception, such as an array with fewer than two values or a null Model, is swallowed
        /// and yields the inactive color, so a partly bound item is drawn as unselected.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var currentType = values[0] as VehicleTypeModel;
                if (currentType != null)
                {
                    var selectedType = values[1] as VehicleTypeModel;
                    if (selectedType != null && currentType.Model.VehicleId == selectedType.Model.VehicleId)
                    {
                        return _vehicleTypeBgActive;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return _vehicleTypeBgInActive;
        }
        
        /// <summary>
        /// One-way only: it returns null, so nothing is ever written back to the source.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    public partial class VehicleTypeTextColorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Uses the same matching and exception handling as the background converter, returning the
        /// Active and InActive members of this partial class.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var currentType = values[0] as VehicleTypeModel;
                if (currentType != null)
                {
                    if (values[1] is VehicleTypeModel selectedType && currentType.Model.VehicleId == selectedType.Model.VehicleId)
                    {
                        return Active;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return InActive;
        }
        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
