/*
 * Builds the page from its compiled XAML, then passes the constructor's parameters to the view
 * model held as the page's binding context.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionPage : LfContentPage
    {
        public PromotionPage(PromotionPageParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent; the binding context is cast to
            // PromotionPageViewModel here to receive the parameters.
            BindingContext.CastObject<PromotionPageViewModel>().UpdateParams(param);
        }
    }
}
