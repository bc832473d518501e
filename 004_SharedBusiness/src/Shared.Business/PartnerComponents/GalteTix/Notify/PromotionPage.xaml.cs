/*
 * Hosts the promotion tab inside a page. After XAML setup the content is replaced by a
 * PromotionTabView, and the page's create-view call is forwarded to that view's bound view model.
 */
using Shared.Business.Components.Promotion;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionPage
    {
        public PromotionPage()
        {
            InitializeComponent();
            Content = new PromotionTabView();
        }

        public override void OnCreateView()
        {
            _isStart = true;
            Content.BindingContext.CastObject<PromotionTabViewModel>().OnCreateView();
        }
    }
}
