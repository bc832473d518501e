/*
 * Shows the booking page inside the dashboard: the constructor builds the XAML view, then gives
 * its map control to the view model, and the page opts out of safe-area insets.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfDashBoard : LfContentPage
    {

        public BookingPageOfDashBoard()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since XMapView and the binding context exist
            // only once the XAML has loaded.
            BindingContext.CastObject<BookingPageOfDashBoardViewModel>().UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }

    /// <summary>
    /// Adds no behaviour of its own; UpdateMapInfo and all other members come from
    /// BookingPageViewModel.
    /// </summary>
    public class BookingPageOfDashBoardViewModel : BookingPageViewModel
    {
        public BookingPageOfDashBoardViewModel()
        {
        }
    }
}
