/*
 * Hosts the promotion-code tab view as its content and forwards view creation to that view's model
 * after marking the page started.
 */
using Shared.Business.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using Shared.Core.Extender;
using Shared.Core.Resources;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionCodePage : LfContentPage
    {
        public PromotionCodePage()
        {
            InitializeComponent();
            Content = new PromotionCodeTabView();
        }

        public override void OnCreateView()
        {
            _isStart = true;
            // This assumes the tab view's BindingContext is a PromotionCodeTabViewModel.
            Content.BindingContext.CastObject<PromotionCodeTabViewModel>().OnCreateView();
        }
    }
}
