/*
 * Detail page whose constructor builds its markup with InitializeComponent and then forwards the
 * optional item to the view model held in BindingContext.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentMethodDetail : LfContentPage
    {
        public PaymentMethodDetail(PaymentMethodTypeItem item = null)
        {
            InitializeComponent();
            BindingContext.CastObject<PaymentMethodDetailViewModel>().UpdateParam(item);
        }
    }
}
