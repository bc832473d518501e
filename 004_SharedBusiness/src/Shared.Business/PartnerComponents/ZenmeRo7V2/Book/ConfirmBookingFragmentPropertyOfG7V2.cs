/*
 * Overrides the base confirm-booking fragment so that refreshing the promotion passes the active
 * booking's promotion store together with a true flag.
 */
using Shared.Business.Components.Home.Confirm;

#pragma warning disable 1591

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public class ConfirmBookingFragmentPropertyOfG7V2 : ConfirmBookingFragmentProperty
    {
        public override ConfirmBookingFragmentProperty UpdatePromotion()
        {
            // The view model is refreshed before returning the same instance, so callers can chain
            // further calls on the updated fragment.
            PromotionViewModel.Update(ActiveBooked.PromotionStore,true);
            return this;
        }
    }
}
