/*
 * Builds the XAML-defined sign-in page, then passes the caller's SignInParam to the view model
 * held in the page's BindingContext.
 */
using Shared.Business.Components.Register;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    public partial class SignInPageOfG7 : LfContentPage
    {
        public SignInPageOfG7(SignInParam param)
        {
            InitializeComponent();

            // Read after InitializeComponent, since loading the XAML can set the BindingContext.
            var viewModel = this.BindingContext.CastObject<SignInPageOfG7ViewModel>();
            viewModel.UpdateParam(param);
        }
    }
}
