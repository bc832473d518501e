/*
 * Builds the page from its XAML, then gives its map view to the view model in its binding context
 * so that view model can update the map; safe-area use is off.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CynoVan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfXt : LfContentPage
    {
        public BookingPageOfXt()
        {
            InitializeComponent();

            // Must follow InitializeComponent, since XMapView is only assigned when the XAML
            // loads.
            BindingContext.CastObject<BookingPageOfXtViewModel>().UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }
}
