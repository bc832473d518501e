using Shared.Business.Components.Home.Main;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentGalteTix : MainGrid
    {
    }
}
