/*
 * View model for one rating note in a popup, built from a RateNote by copying its feedback type
 * id, NameVi text and rating. IsActive, IsDivide and TextColor go through the base SetProperty so
 * that bound views can refresh when they change.
 */
using Shared.Business.Base;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class RatingPopupModel : BaseViewModel
    {
        public RatingPopupModel()
        {
        }

        /// <summary>
        /// Every note built this way starts inactive, with black text and IsDivide set to true.
        /// </summary>
        public RatingPopupModel(RateNote data)
        {
            FeedbackTypeId = data.FeedbackTypeId;
            Content = data.NameVi;
            TextColor = Color.Black;
            IsActive = false;
            Rating = data.Rating;
            IsDivide = true;
        }

        private bool _isActive;
        private bool _isDivide;
        /// <summary>
        /// These are plain auto-properties that skip SetProperty, so changing them after
        /// construction may leave bound views showing the old values.
        /// </summary>
        public int FeedbackTypeId { get; set; }
        public string Content { get; set; }
        public int Rating { get; set; }

        public bool IsDivide
        {
            get => _isDivide;
            set => SetProperty(ref _isDivide, value);
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }
    }
}
