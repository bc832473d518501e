/*
 * Holder classes for the promotion page's templates. Each keeps a reference to the owning page,
 * and the brand holder builds its content from BrandItemTemplate.
 */
namespace Shared.Business.Components.Home.Confirm
{
    public partial class PromotionPage
    {
        private sealed partial class PromotionTemplate
        {
            internal object[] parentValues;
            internal PromotionPage root;
        }

        /// <summary>A brand of the promotion's brand list.</summary>
        private sealed class BrandTemplate
        {
            internal PromotionPage root;

            internal object LoadDataTemplate()
            {
                return BrandItemTemplate.CreateContent();
            }
        }
    }
}
