/*
 * Backing fields for the vehicle type model's tint and name colors.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    public partial class VehicleTypeModel
    {
        private Color _tintColor;
        private Color _vehicleNameColor;
    }
}
