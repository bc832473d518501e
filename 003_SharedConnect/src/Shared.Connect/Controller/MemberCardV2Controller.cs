/*
 * Describes the request and response for looking up a member card by serial, mobile and password.
 * The response pairs a CardPaymentStatus and a message with the card's details and its list of
 * payment history entries.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Card;
using Shared.Connect.Http;
using Shared.Connect.Model;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    #region Request
    public class MemberCardV2Request
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }
    #endregion

    #region Response
    public class MemberCardV2Response
    {
        /// <summary>
        /// CardDetail and CardHistories are reference types. They are null whenever the JSON omits
        /// them, for example in a reply that carries only Status and Message.
        /// </summary>
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("CardDetail")]
        public MemberCardV2Model CardDetail { get; set; }

        [JsonProperty("CardHistories")]
        public List<HistoryPaymentCardV2> CardHistories { get; set; }
    }

    public class HistoryPaymentCardV2
    {
        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("DriverName")]
        public string DriverName { get; set; }

        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }

        /// <summary>
        /// Here the JSON key Status holds a TransactionType, not the CardPaymentStatus used by the
        /// response's own Status.
        /// </summary>
        [JsonProperty("Status")]
        public TransactionType Status { get; set; }

        [JsonProperty("TotalMoney")]
        public int TotalMoney { get; set; }

        /// <summary>
        /// Paid reads false both when the server sends false and when the key is absent.
        /// </summary>
        [JsonProperty("Paid")]
        public bool Paid { get; set; }
    }

    public class MemberCardV2Model
    {
        [JsonProperty("CardId")]
        public int CardId { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("QRCode")]
        public string QRCode { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("SummaryInfo")]
        public string SummaryInfo { get; set; }

        [JsonProperty("BonusPoint")]
        public int BonusPoint { get; set; }

        [JsonProperty("MemberRankEnum")]
        public MemberRankEnum MemberRankEnum { get; set; }       
    }
    #endregion
}
