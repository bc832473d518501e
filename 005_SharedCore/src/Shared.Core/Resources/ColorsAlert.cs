using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public partial class Colors
    {
        /// <summary>The background of an urgent alert on the home page.</summary>
        public static Color AccentRed => Get(nameof(AccentRed), Color.FromHex("#E53935"));
    }
}
