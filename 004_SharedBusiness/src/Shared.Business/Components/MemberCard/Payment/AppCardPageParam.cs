/*
 * Carries the card, the amount to charge and the scanned driver QR data into the card payment
 * page.
 */
using Shared.Connect.Constant;
using Shared.Connect.Controller.App40806;
using Newtonsoft.Json;

namespace Shared.Business.Components.MemberCard.Payment
{
	public class AppCardPageParam
    {
        public CardPaymentModel CardPaymentModel { get; set; }
        public double TotalMoney { get;set;}

        public DriverQrCodeModel DriverQrCode { get; set; }
    }
}
