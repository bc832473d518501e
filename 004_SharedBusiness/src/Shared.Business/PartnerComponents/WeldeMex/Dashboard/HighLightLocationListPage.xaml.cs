/*
 * Builds a page whose view model, taken from the page's binding context, is given the highlight
 * group passed to the constructor.
 */
namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    using Shared.Connect.Http.Sync.Model;
    using Shared.Core.Extender;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighLightLocationListPage : ContentPage
    {
        public HighLightLocationListPage(HighlightGroup GroupId)
        {
            InitializeComponent();

            // This must follow InitializeComponent, because the binding context is read only after
            // the page's markup has been loaded.
            base.BindingContext.CastObject<HighLightLocationListPageViewModel>().UpdateParam(GroupId);
        }
    }
}
