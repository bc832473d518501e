/*
 * Creates the sign-in page and passes its parameter to the bound view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public partial class SignInPage : LfContentPage
    {
        public SignInPage(SignInParam param)
        {
            InitializeComponent();

            // The binding context is read only after InitializeComponent has loaded the page
            // markup.
            BindingContext.CastObject<SignInPageViewModel>().UpdateParam(param);
        }
    }
}
