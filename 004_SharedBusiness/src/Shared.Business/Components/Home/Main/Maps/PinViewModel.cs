/*
 * Tint color of a map pin, transparent until set.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main.Maps
{
    public partial class PinViewModel
    {
        public Color TinColor { get; set; } = Color.Transparent;
    }
}
