using Shared.Core.Cacher;
using Shared.Core.ExtensionMethod;
using Shared.Core.ExtensionMethod.Xamarin.Forms;
using Shared.Core.PubSub;
using Shared.Core.Toast;
using Shared.Core.Widget;
using Shared.Data;
using Shared.Data.Manager.DeliveryMulti;
using Shared.Data.Win;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using DBTable = Shared.Business.AppBase.DBTable;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListPage : LfContentPage
    {
    }
}
