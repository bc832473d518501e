/*
 * Code-behind that hands its parameters, map and search entry to its view model, and lets that
 * view model handle the back button.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.HighlightLocation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFavouriteLocationModal
    {
        public AddFavouriteLocationModal(AddFavouriteLocationParams param)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates XMap and SearchTextEntry.
            BindingContext.CastObject<AddFavouriteLocationModalViewModel>().UpdateParam(param, XMap, SearchTextEntry);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation.
            return BindingContext.CastObject<AddFavouriteLocationModalViewModel>().BackButtonPressed();
        }
    }
}
