/*
 * Wraps one notification list item as either a customer news article or a promotion. Each
 * constructor fills only its own property and leaves the other null, so the tab that built the
 * item reads the matching property.
 */
using Shared.Connect.Controller;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    public class ArticleViewModelGaltetix
    {
        public ArticleViewModel ArticleViewModel { get; set; }
        public PromotionNewViewModelV2 PromotionNewViewModel { get; set; }
        public ArticleViewModelGaltetix(ArticleResV2 model)
        {
            this.ArticleViewModel = new ArticleViewModel(model);
        }
        public ArticleViewModelGaltetix(PromotionNews model)
        {
            PromotionNewViewModel = new PromotionNewViewModelV2(model);
        }
    }
}
