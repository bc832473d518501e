/*
 * Carries the data the card payment confirmation view model needs: card details, total, booking
 * id, trip time and the callback to run after confirmation.
 */
using Shared.Connect.Controller.Card;
using System;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    public class TipPaymentPageParam
    {
        public CardPaymentModelV2 CardPaymentModel { get; set; }
        public double TotalMoney { get; set; }
        /// <summary>
        /// Converted with Second2DateTime for display.
        /// </summary>
        public long CaughtTime { get; set; }
        public string BookId { get; set; }
        public Action Callback { get; set; }
    }

    public class CardPaymentModelV2
    {
        public string PartnerName { get; set; }
        public string Serial { get; set; }
        /// <summary>
        /// Converted with ConvertLongToDatetime for display.
        /// </summary>
        public long ExpireDate { get; set; }
        public string Mobile { get; set; }
        public int LimitMoney { get; set; }
        public CardPaidMethod PaidMethod { get; set; }
        public bool IsCardTypeShow { get; set; }
    }
}
