/*
 * Adds the booking id, customer name, limit and trip time to a member card for the payment page.
 */
using Shared.Connect.Controller.Card;

namespace Shared.Business.Components.MemberCard.Payment
{
	public class CardPaymentModel : MemberCardV4Model
	{
        public string BookId { get; set; }
        public string CustomerName { get; set; }
        public int Limit { get; set; }
        public string LimitName { get; set; }
        public long CreatedTripTime { get; set; }

    }
}
