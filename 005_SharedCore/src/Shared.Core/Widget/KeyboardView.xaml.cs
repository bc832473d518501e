/*
 * An empty Grid with no behaviour of its own beyond Grid.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class KeyboardView : Grid
    {
        public KeyboardView()
        {
        }
    }
}
