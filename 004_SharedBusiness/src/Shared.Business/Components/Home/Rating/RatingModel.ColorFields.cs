/*
 * Backing fields for a rating model's color and text color.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Rating
{
    public partial class RatingModel
    {
        private Color _color;
        private Color _textColor;
    }
}
