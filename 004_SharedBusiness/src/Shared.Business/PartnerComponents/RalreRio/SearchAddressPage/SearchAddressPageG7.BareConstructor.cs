/*
 * Declares the parameterless constructor of SearchAddressPageG7, which only calls
 * InitializeComponent to build the page.
 */
using Shared.Business.Components.Search;
using Shared.Core.Converter;
using Xamarin.CommunityToolkit.Extensions;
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
