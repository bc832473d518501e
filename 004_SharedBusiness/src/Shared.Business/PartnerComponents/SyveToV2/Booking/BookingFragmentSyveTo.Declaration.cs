using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentSyveTo : MainGrid
    {
    }
}
