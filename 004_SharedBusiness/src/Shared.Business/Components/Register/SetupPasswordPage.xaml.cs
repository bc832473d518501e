/*
 * Loads the page markup first, then hands the given parameter to the view model held as the page's
 * binding context.
 */
using Shared.Core.Extender;

namespace Shared.Business.Components.Register
{
    public partial class SetupPasswordPage
    {
        public SetupPasswordPage(SetupPasswordParam param)
        {
            InitializeComponent();

            BindingContext.CastObject<SetupPasswordViewModel>().UpdateParam(param);
        }
    }
}
