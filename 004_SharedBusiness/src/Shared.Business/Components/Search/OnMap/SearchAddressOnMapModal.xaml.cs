/*
 * Modal page that, once its XAML is loaded, passes the search parameters and its map control to
 * the view model held as its binding context.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search.OnMap
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressOnMapModal : Core.Widget.LfModalPage
    {
        public SearchAddressOnMapModal(SearchAddressPageParams param)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates XMap from the XAML.
            BindingContext.CastObject<SearchAddressOnMapModalViewModel>()
                .UpdateParam(param, XMap);
        }
    }
}
