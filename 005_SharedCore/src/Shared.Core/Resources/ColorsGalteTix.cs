/*
 * Each color calls Get with its own property name as the key and a built-in default. Color000 and
 * GalteTixColorBlack share the same default but have separate keys.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public partial class Colors
    {
        public static Color Color000 => Get(nameof(Color000), Color.FromHex("#000000"));

        public static Color GrayBackground => Get(nameof(GrayBackground), Color.FromHex("#F2F2F2"));

        public static Color Divider => Get(nameof(Divider), Color.FromHex("#E0E0E0"));

        public static Color HomeBackgroundColor => Get(nameof(HomeBackgroundColor), Color.White);

        public static Color GalteTixColorBlack => Get(nameof(GalteTixColorBlack), Color.FromHex("#000000"));
    }
}
