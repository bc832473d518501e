/*
 * Defines the Active and InActive colours from two different Colors classes: core Primary and
 * business TextColorGray.
 */
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    public partial class VehicleTypeTextColorConverter
    {
        private static Color Active => Shared.Core.Resources.Colors.Primary;

        private static Color InActive => Shared.Business.Resources.Colors.TextColorGray;
    }
}
