/*
 * Lets callers test a possibly null PromotionStore: null means not applicable, and otherwise its
 * IsApplicable flag decides.
 */
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;

namespace Shared.Business.Storage.Constant
{
    public static class PromotionStoreExtensions
    {
        public static bool IsApplicable(this PromotionStore store)
        {
            return store != null && store.IsApplicable;
        }
    }
}
