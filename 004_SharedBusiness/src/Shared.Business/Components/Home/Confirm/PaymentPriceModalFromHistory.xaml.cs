/*
 * Shows a payment price modal and fills its view model from a given history record.
 */
using Shared.Business.Components.History;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentPriceModalFromHistory
    {
        public PaymentPriceModalFromHistory(HistoryModel history)
        {
            InitializeComponent();

            // The view model comes from the binding context, so this step must follow
            // InitializeComponent.
            var vm = BindingContext.CastObject<PaymentPriceModalFromHistoryViewModel>();
            vm.UpdateFromHistory(history);
        }
    }
}
