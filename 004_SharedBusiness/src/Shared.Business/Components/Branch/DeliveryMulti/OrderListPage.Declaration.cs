using Shared.Core.Widget;
using Shared.Data;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListPage : LfContentPage
    {
    }
}
