/*
 * Creates the PIN change page and gives the caller's parameters to its view model.
 */
using Shared.Business.Components.MemberCard.PinCode;
using Shared.Core.Extender;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public partial class ChangePinPageV3
    {
        public ChangePinPageV3(ChangePinParam param)
        {
            InitializeComponent();
            // Assumes BindingContext holds a ChangePinPageV3ViewModel once components are
            // initialized.
            BindingContext.CastObject<ChangePinPageV3ViewModel>().UpdateParam(param);
        }
    }
}
