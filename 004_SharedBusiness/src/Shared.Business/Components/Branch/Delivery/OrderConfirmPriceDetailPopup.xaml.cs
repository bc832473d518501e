/*
 * Shows a bottom popup that hands order price detail parameters to its view model once the XAML
 * has loaded.
 */
using Shared.Business.Popups;
using Shared.Core.Resources;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmPriceDetailPopup : BottomPopupPage
    {
        public OrderConfirmPriceDetailPopup(OrderPriceDetailParams detailParams)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because this reads the view model from the
            // BindingContext the loaded XAML is expected to set.
            this.BindingContext.CastObject<OrderPriceDetailViewModel>().UpdateParam(detailParams);
        }
    }
}
