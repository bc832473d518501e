/*
 * Adds a settable text color and a PromotionName alias of Name to the promotion item.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    public partial class PromotionItemViewModel
    {
        public Color TextColorPromotion { get; set; }

        public string PromotionName => Name;
    }
}
