/*
 * Pairs the existing V6 card-detail request with a V7 response and leaves all handling to
 * BaseController. The response holds a status, a message, a list of cards, one associated card and
 * a card and bonus-point config.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.ModelConfig;

namespace Shared.Connect.Controller.Card
{
    public class CustGetCardDetailV7Controller : BaseController<CustGetCardDetailV6Request, CustGetCardDetailV7Response>
    {
    }

    public class CustGetCardDetailV7Response
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("CardDetails")]
        public List<MemberCardV7Model> CardDetails { get; set; }

        /// <summary>
        /// Holds a single card of the same V7 shape, kept apart from the CardDetails list.
        /// </summary>
        [JsonProperty("AssociateCard")]
        public MemberCardV7Model AssociateCard { get; set; }

        [JsonProperty("Config")]
        public MemberCardAndBonusPointConfig Config { get; set; }
    }

    /// <summary>
    /// Inherits every V4 field with its JSON key, so a V7 card is a V4 card plus CardColor.
    /// </summary>
    public class MemberCardV7Model : MemberCardV4Model
    {
        [JsonProperty("CardColor")]
        public ServerColorSet CardColor { get; set; }
    }
}
