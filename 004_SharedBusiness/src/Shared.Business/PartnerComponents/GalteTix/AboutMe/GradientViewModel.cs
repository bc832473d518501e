using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    /// <summary>The member card's gradient by rank (the three stops, the rank text and icon colours).</summary>
    public partial class GradientViewModel
    {
        public Color FirstColor { get; set; }

        public Color MiddleColor { get; set; }

        public Color LastColor { get; set; }

        public Color TextColor { get; set; }

        public Color IconColor { get; set; }
    }
}
