/*
 * Builds the rating view from its XAML, then passes the given rating parameters to its view model.
 */
using Shared.Business.Components.Home.Rating;
using Shared.Core.Extender;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.LsJalvoVan.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingFragmentJalvoVan
    {
        public RatingFragmentJalvoVan(RatingParam param)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because this constructor never assigns
            // BindingContext itself before reading it here.
            BindingContext.CastObject<RatingFragmentJalvoVanViewModel>().UpdateParam(param);
        }
    }
}
