/*
 * Builds the payment history page from its compiled XAML, then reads its binding context as the
 * view model.
 */
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentHistoryGalteTixPage 
    {
        public PaymentHistoryGalteTixPage()
        {
            InitializeComponent();

            // Placed after InitializeComponent, so any binding context the XAML assigns is already
            // set.
            var vm = BindingContext.CastObject<PaymentHistoryGalteTixPageViewModel>();
        }
    }
}
