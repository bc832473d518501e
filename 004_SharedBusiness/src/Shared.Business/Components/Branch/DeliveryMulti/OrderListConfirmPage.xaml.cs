/*
 * Shows the order list confirmation page and passes its constructor parameter on to the page's
 * view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListConfirmPage : LfContentPage
    {
        public OrderListConfirmPage(OrderListConfirmPageParam param)
        {
            InitializeComponent();
            // Expects the binding context to be an OrderListConfirmViewModel once
            // InitializeComponent has run.
            BindingContext.CastObject<OrderListConfirmViewModel>().UpdateParam(param);
        }
    }
}
