/*
 * Bindable properties for the booking fragment, adding views and view models for step content, the
 * booking button, company selection and the shopping card to BookingAddressProperty. Properties
 * whose setters call SetProperty hand the field update to the base class.
 */
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book {
    public class BookingFragmentProperty : BookingAddressProperty {
        bool _showStepContent;
        LabelLabelViewModel<string, string, View> _bookingButton;
        View _selectCompanyButton;
        Grid _stepContent;
        private View _shoppingCardView;

        /// <summary>
        /// Plain auto-property: assigning a new object does not go through SetProperty, unlike the
        /// properties backed by fields.
        /// </summary>
        public ViewViewModel MyLocationViewModel { get; set; }
        public Grid StepContent {
            get => _stepContent;
            set => SetProperty(ref _stepContent, value);
        }

        public LabelViewModel RouteNotification { get; set; }

        public LabelLabelViewModel<string, string, View> BookingButton {
            get => _bookingButton;
            set => SetProperty(ref _bookingButton, value);
        }

        public bool ShowStepContent {
            get => _showStepContent;
            set => SetProperty(ref _showStepContent, value);
        }

        /// <summary>
        /// IsSupport starts as true until a caller assigns another value.
        /// </summary>
        private bool _isSupport = true;
        public bool IsSupport {
            get => _isSupport;
            set => SetProperty(ref _isSupport, value);
        }

        public View SelectCompanyButton {
            get => _selectCompanyButton;
            set => SetProperty(ref _selectCompanyButton, value);
        }

        public View ShoppingCardView {
            get => _shoppingCardView;
            set => SetProperty(ref _shoppingCardView, value);
        }
    }
}
