/*
 * Backing field for the rating fragment's rating color.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Rating
{
    public partial class RatingFragmentViewModel
    {
        Color _ratingColor;
    }
}
