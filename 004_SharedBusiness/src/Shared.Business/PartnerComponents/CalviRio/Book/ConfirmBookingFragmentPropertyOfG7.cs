/*
 * Fragment property whose UpdatePromotion changes nothing and returns the same instance, so calls
 * can be chained.
 */
using Shared.Business.Components.Home.Confirm;

namespace Shared.Business.PartnerComponents.CalviRio.Book
{
  public class ConfirmBookingFragmentPropertyOfG7 : ConfirmBookingFragmentProperty
  {
    public override ConfirmBookingFragmentProperty UpdatePromotion()
    {
      return this;
    }
  }
}
