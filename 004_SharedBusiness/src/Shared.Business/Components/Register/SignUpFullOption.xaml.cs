/*
 * Sign-up page code-behind: the constructor hands the register parameters and date picker to the
 * view model, and on view creation focus goes to the phone field if its text is empty, otherwise
 * to the name field.
 */
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Template;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public partial class SignUpFullOption : LfContentPage
    {
        public SignUpFullOption(RegisterParam registerParam)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the DatePicker control passed here.
            this.BindingContext.CastObject<SignUpFullOptionViewModel>().UpdateParam(registerParam, DatePicker);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Null or empty phone text takes the early return below.
            if (string.IsNullOrEmpty(this.BindingContext.CastObject<SignUpFullOptionViewModel>().Property.PhoneNumber.Text))
            {
                AutoFillPhoneNumberControl.Focus();
                return;
            }
            
            Name.Focus();
        }
    }
}
