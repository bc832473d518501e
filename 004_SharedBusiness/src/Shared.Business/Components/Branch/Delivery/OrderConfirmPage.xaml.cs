/*
 * Code-behind for a page without swipe-back that loads its XAML and then hands an optional confirm
 * parameter to its view model.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmPage : NoSwipeBackPage
    {
        public OrderConfirmPage(ConfirmFragmentParam param = null)
        {
            InitializeComponent();

            // The parameter defaults to null and is passed on unchanged.
            BindingContext.CastObject<OrderConfirmPageViewModel>().UpdateParam(param);
        }
    }
}
