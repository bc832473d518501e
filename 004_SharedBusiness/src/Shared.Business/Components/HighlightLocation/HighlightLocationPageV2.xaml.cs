/*
 * Builds the page from its XAML, then passes the caller's parameters to the page's view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.HighlightLocation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighlightLocationPageV2 : LfContentPage
    {
        public HighlightLocationPageV2(HighlightLocationPageParams param)
        {
            InitializeComponent();
            // Runs after InitializeComponent loads the XAML, then treats the binding context as a
            // HighlightLocationPageV2ViewModel.
            BindingContext.CastObject<HighlightLocationPageV2ViewModel>()
                .UpdateParam(param);
        }
    }
}
