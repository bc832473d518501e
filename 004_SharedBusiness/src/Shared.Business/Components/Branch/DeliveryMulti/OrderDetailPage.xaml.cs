/*
 * Builds the compiled XAML page, then hands the optional parameter to the view model that the
 * page's markup provides as its BindingContext.
 */
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : NoSwipeBackPage
    {
        public OrderDetailPage(OrderDetailPageParam param = null)
        {
            this.InitializeComponent();
            ObjectExtender.CastObject<OrderDetailPageViewModel>(this.BindingContext).UpdateParam(param);
        }
    }
}
