using Shared.Business.Components.Search;
using Shared.Core.Converter;
using Shared.Core.Controller.CountryController;
using Shared.Core.Controller.GeoController;
using Shared.Core.Controller.GeoController.Model;
using Shared.Core.Entity.CountryGeo;
using Xamarin.CommunityToolkit.Extensions;
using Shared.Core.Entity.MyPlace;
using Shared.Core.Entity.OperatorData;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.SearchAddressPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPageG7
    {
        public SearchAddressPageG7()
        {
            InitializeComponent();
        }
    }
}
