/*
 * Text color of a price detail row, defaulting to the dark text color.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    public partial class OrderPriceDetailItem
    {
        public Color TextColor { get; set; } = Shared.Business.Resources.Colors.TextColorDark;
    }
}
