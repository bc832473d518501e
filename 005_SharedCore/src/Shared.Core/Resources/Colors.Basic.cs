/*
 * Four settable colors kept as plain statics with no theme lookup; Black, Red and White always
 * return the fixed Xamarin.Forms colors.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public partial class Colors
    {
        public static Color TextColor { get; set; }

        public static Color Green { get; set; }

        public static Color TwoStarsColor { get; set; }

        public static Color FourStarsColor { get; set; }

        public static Color Black => Color.Black;

        public static Color Red => Color.Red;

        public static Color White => Color.White;
    }
}
