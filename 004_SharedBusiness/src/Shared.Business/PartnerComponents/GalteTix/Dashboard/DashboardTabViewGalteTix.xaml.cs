/*
 * Builds a XAML-compiled grid tab, then hands its two carousel views to its binding-context view
 * model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewGalteTix : Grid
    {
        public DashboardTabViewGalteTix()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which assigns the named carousel fields.
            ObjectExtender.CastObject<DashboardTabViewGalteTixViewModel>(this.BindingContext).UpdateParam(AdvertiseCarouselView, RecommendCarouselView);
        }
    }
}
