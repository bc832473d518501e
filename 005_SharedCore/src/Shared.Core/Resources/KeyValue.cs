/*
 * String keys whose values equal their own names through nameof. Renaming a constant also changes
 * the key, so a theme entry stored under the old name no longer matches.
 */
namespace Shared.Core.Resources
{
    /// <summary>The keys of the values a theme puts in ResValue; each key is its own name.</summary>
    public static class KeyValue
    {
        public const string BookConfirmPromotion = nameof(BookConfirmPromotion);
        public const string BookOtherPaymentMethodCard = nameof(BookOtherPaymentMethodCard);
        public const string CallHotlineText = nameof(CallHotlineText);
        public const string ConfirmPromotionTextColor = nameof(ConfirmPromotionTextColor);
        public const string FeedbackReasonInactiveColor = nameof(FeedbackReasonInactiveColor);
        public const string IcHistoryCar = nameof(IcHistoryCar);
        public const string IcRouteDefault = nameof(IcRouteDefault);
        public const string Mr = nameof(Mr);
        public const string Mrs = nameof(Mrs);
        public const string OfApplication = nameof(OfApplication);
        /// <summary>
        /// Same string as ResValue.ReLoginFailOperatorCancelNotCarInfo, so both constants name one
        /// entry.
        /// </summary>
        public const string ReLoginFailOperatorCancelNotCarInfo = nameof(ReLoginFailOperatorCancelNotCarInfo);
        public const string UserSignInTitle = nameof(UserSignInTitle);
    }
}
