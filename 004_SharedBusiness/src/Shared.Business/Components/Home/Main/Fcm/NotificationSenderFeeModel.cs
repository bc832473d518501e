/*
 * Holds a sender payment amount, its id and a shipping mark.
 */
namespace Shared.Business.Components.Home.Main.Fcm
{
	public class NotificationSenderFeeModel
	{
		public int SenderPaymentMoney { get; set; }

		public int SenderPaymentId { get; set; }

		public string ShippingMark { get; set; }
	}
}
