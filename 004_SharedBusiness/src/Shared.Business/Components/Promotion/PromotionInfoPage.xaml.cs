/*
 * Fills the page with a PromotionInfoTabView whose header tabs are hidden. OnCreateView marks the
 * page started and forwards to that view's view model, which reloads the current tab.
 */
using Shared.Business.Base;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionInfoPage : LfContentPage
    {
        public PromotionInfoPage()
        {
            InitializeComponent();
            Content = new PromotionInfoTabView(false);
        }
        
        public override void OnCreateView()
        {
            _isStart = true;
            Content.BindingContext.CastObject<PromotionInfoTabViewViewModel>().OnCreateView();
        }
    }
}
