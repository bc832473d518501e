/*
 * Draws a one-unit-wide gainsboro vertical line that fills and expands to its container's height.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget{
    public class VDivider : BoxView{
        public VDivider(){
            this.BackgroundColor = Color.Gainsboro;
            this.VerticalOptions = LayoutOptions.FillAndExpand;
            this.WidthRequest = 1;
        }
    }
}
