/*
 * Builds the sign-in page from its XAML, then hands the given sign-in parameters to its view
 * model.
 */
using Shared.Business.Components.Register;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Syncfusion.XForms.TextInputLayout;

namespace Shared.Business.PartnerComponents.WeldeMex.Register
{
   public partial class SignInJalbeTorPage : LfContentPage
    {
        public SignInJalbeTorPage(SignInParam param)
        {
            InitializeComponent();
            // The page keeps no copy of the parameters itself.
            BindingContext.CastObject<SignInPageViewModel>().UpdateParam(param);
        }
    }
}
