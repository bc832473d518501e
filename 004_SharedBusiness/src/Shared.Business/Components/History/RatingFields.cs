/*
 * Adds backing fields to the rating view models and a lazily built command that copies a
 * Syncfusion radio button's checked state into IsActive; any other argument is ignored.
 */
using Shared.Core.MVVM;
using Syncfusion.XForms.Buttons;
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
        private DelegateCommand<object> _stateChangedCommand;

        public DelegateCommand<object> StateChangedCommand => _stateChangedCommand ??= new DelegateCommand<object>(value =>
        {
            if (value is SfRadioButton radio)
                IsActive = radio.IsChecked;
        });
    }
}
