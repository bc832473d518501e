/*
 * Wraps one feedback reason note as a selectable chip. It keeps the reason id and label, plus a
 * background colour, text colour and active flag that the rating screen toggles and repaints when
 * the chip is tapped.
 */
using Xamarin.Forms;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Business.Resources;

namespace Shared.Business.PartnerComponents.WeldeMex.Rating
{
    public class RatingItemViewModel : BindableBase
    {
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }

        private Color _color;
        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        private Color _textColor;
        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }

        /// <summary>
        /// Every item starts unselected with the inactive colour pair, which is the same pair the
        /// rating screen applies to inactive items after a tap.
        /// </summary>
        public RatingItemViewModel(RateNoteModelV3 data)
        {
            FeedbackTypeId = data.FeedbackTypeId;
            NameVi = data.Name;
            Color = Shared.Business.Resources.Colors.FeedbackReasonInactiveColor;
            TextColor = Shared.Business.Resources.Colors.TextColorDark;
            IsActive = false;
        }
    }
}
