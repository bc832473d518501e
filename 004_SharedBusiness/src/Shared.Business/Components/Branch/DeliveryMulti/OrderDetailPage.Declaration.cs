using Shared.Connect.ApiCore;
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : NoSwipeBackPage
    {
    }
}
