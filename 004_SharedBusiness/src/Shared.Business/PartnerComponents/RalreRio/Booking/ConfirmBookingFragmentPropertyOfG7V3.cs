/*
 * Specializes the confirm-booking fragment so its promotion view model is refreshed from the
 * active booking's promotion store.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public class ConfirmBookingFragmentPropertyOfG7V3 : ConfirmBookingFragmentProperty
    {
        #region Methods

        public override ConfirmBookingFragmentProperty UpdatePromotion()
        {
            PromotionViewModel.Update(ActiveBooked.PromotionStore, true);
            // Returning the same instance lets callers chain further fragment calls.
            return this;
        }
        #endregion
    }
}
