/*
 * Page that hands its registration parameters and date picker to its bound view model, then
 * focuses the phone field when it is empty or the name field otherwise.
 */
namespace Shared.Business.PartnerComponents.WeldeMex.Register {
    using Shared.Business.Components.Register;
    using Shared.Core.Widget;
    
    public partial class SignUpJalbeTorPage : LfContentPage {
        
        public SignUpJalbeTorPage(RegisterParam registerParam) {
            this.InitializeComponent();
            
            SignUpJalbeTorViewModel viewModel = BindingContext as SignUpJalbeTorViewModel;
            // The view model gets the date picker control itself, not only a value.
            viewModel.UpdateParam(registerParam, DatePicker);
        }
        
        public override void OnCreateView() {
            base.OnCreateView();
            var viewModel = BindingContext as SignUpJalbeTorViewModel;
            // A null or empty phone number keeps focus on the phone entry.
            if (string.IsNullOrEmpty(viewModel.Property.PhoneNumber.Text)) {
                AutoFillPhoneNumberControl.Focus();
            } else {
                Name.Focus();
            }
        }
    }
}
