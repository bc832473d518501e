/*
 * Code-behind for a booking page that, once its XAML is loaded, hands its map control to the bound
 * view model and declines safe-area use.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms.Control;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfNewUi : LfContentPage
    {
        public BookingPageOfNewUi()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates XMapView and sets the page's
            // BindingContext from the markup.
            BindingContext.CastObject<BookingPageOfNewUiViewModel>().UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }
}
