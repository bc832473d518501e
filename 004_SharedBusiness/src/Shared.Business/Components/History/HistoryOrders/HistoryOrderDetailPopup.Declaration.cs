using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History.HistoryOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryOrderDetailPopup : LfPopupPage
    {
    }
}
