/*
 * Describes the call that pays a booking with an app card. It sends the booking id, card serial, a
 * LatLng coordinate, the payment method, a total and a note. The reply gives a PaidByCardStatus
 * and a message.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Core.Model;

namespace Shared.Connect.Controller.Wallet
{
    public class PaidByAppCardController : HttpJsonAction<PaidByAppCardRequest, PaidByAppCardResponse>
    {

    }

    #region Request
    public class PaidByAppCardRequest
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Coordinate")]
        public LatLng Coordinate { get; set; }

        [JsonProperty("PaymentAppId")]
        public PaymentAppId PaymentAppId { get; set; }

        /// <summary>
        /// TotalMoney is a double here, not the int used by the history models.
        /// </summary>
        [JsonProperty("TotalMoney")]
        public double TotalMoney { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }
    }
    #endregion

    #region Response
    public class PaidByAppCardResponse
    {
        [JsonProperty("Status")]
        public PaidByCardStatus Status { get; set; }

        /// <summary>
        /// The JSON key Message is read into Msg.
        /// </summary>
        [JsonProperty("Message")]
        public string Msg { get; set; }
    }
    #endregion
}
