/*
 * Adapts one PromotionNews record for display. It keeps the model and precomputes a thumbnail,
 * falling back to a bundled logo when Thumb is empty. It also stores the Vietnamese title and a
 * date string formatted from CreatedTime.
 */
using Shared.Core.MVVM;

using Shared.Connect.Http;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    public class PromotionNewViewModelV2 : ViewViewModel<PromotionNews>
    {
        public string ThumbStr { get; set; }
        public string DateTimeStr { get; set; }
        public string Title { get; set; }

        public PromotionNewViewModelV2(PromotionNews model) : base(null, 500)
        {
            Model = model;

            ThumbStr = !string.IsNullOrEmpty(model.Thumb) ? model.Thumb : Images.IcAboutLogo;
            Title = model.TitleVi;
            DateTimeStr = Utils.ConvertLongToFullDate(model.CreatedTime);
        }
    }
}
