using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class RateDriverPopupViewModel
    {
        private Color _ratingColor;
    }

    public partial class RatingPopupModel
    {
        private Color _textColor;
    }
}
