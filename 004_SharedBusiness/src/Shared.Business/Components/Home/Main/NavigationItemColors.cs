/*
 * Settable text and background colors of a navigation item.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public partial class NavigationItem
    {
        public Color TextColor { get; set; }

        public Color BackGroundColor { get; set; }
    }
}
