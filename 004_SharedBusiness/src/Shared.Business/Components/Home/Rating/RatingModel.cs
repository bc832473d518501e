/*
 * Wraps one feedback option in the rating list. It copies the option's id and name from a RateNote
 * and carries bindable colours and an active flag, which start as a white background, gray text
 * and inactive.
 */
using Shared.Business.Base;
using Shared.Business.Storage.Bo;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Rating
{    
    public partial class RatingModel : BaseViewModel
    {
        private bool _isActive;
        public RatingModel()
        {

        }

        public RatingModel(RateNote data)
        {
            this.FeedbackTypeId = data.FeedbackTypeId;
            this.NameVi = data.NameVi;
            Color = Color.White;
            TextColor = Resources.Colors.ColorGray;
            IsActive = false;
        }

        /// <summary>
        /// The rating screen sends this id. A model built with the parameterless constructor leaves
        /// it at 0, and that 0 is sent when no option was tapped.
        /// </summary>
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        
        public Color Color 
        {
            get => _color; 
            set => SetProperty(ref _color, value, nameof(Color)); 
        }
        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value, nameof(TextColor));
        }
        public bool IsActive
        {
            get => _isActive; 
            set => SetProperty(ref _isActive, value, nameof(IsActive));
        }
    }
}
