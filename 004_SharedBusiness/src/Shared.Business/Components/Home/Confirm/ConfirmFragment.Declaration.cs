using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Main;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragment : MainGrid
    {
    }
}
