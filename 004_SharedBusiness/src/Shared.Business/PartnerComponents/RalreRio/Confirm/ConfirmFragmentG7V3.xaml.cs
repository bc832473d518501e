/*
 * Builds the view from its XAML, then passes param to the binding context's view model through
 * CastObject, in that order.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragmentG7V3 : MainGrid
    {
        public ConfirmFragmentG7V3(ConfirmFragmentParam param)
        {
            InitializeComponent();
            BindingContext.CastObject<ConfirmFragmentG7V3ViewModel>().UpdateParam(param);
        }
    }
}
