/*
 * JSON shape of a card detail answer: status, message, the card, the colors and labels to show,
 * and whether the card is tied to the app.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.ModelConfig;

namespace Shared.Connect.Controller.Card
{
    public class CustGetCardDetailV4Response
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("CardDetail")]
        public MemberCardV4Model CardDetail { get; set; }

        [JsonProperty("ServerColorSet")]
        public ServerColorSet ServerColorSet { get; set; }

        /// <summary>
        /// The JSON key is "isAssociateCard"; the property is nullable, so a missing key stays null
        /// instead of false.
        /// </summary>
        [JsonProperty("isAssociateCard")]
        public bool? IsAssociateApp { get; set; }
    }

    /// <summary>
    /// Colors and labels are kept as the server's strings and are not parsed.
    /// </summary>
    public class ServerColorSet
    {
        [JsonProperty("AccountBgColor")]
        public string AccountBgColor { get; set; }

        [JsonProperty("TextColor")]
        public string TextColor { get; set; }

        [JsonProperty("CardColor")]
        public string CardColor { get; set; }

        [JsonProperty("RankLabel")]
        public string RankLabel { get; set; }

        [JsonProperty("VipLabel")]
        public string VipLabel { get; set; }
    }
}
