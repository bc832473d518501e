/*
 * Describes one card as returned from the server: status and message, contract and partner data,
 * balances, limits, and OTP and payment settings. It is a plain Newtonsoft.Json model with no
 * behavior. Every JSON key here is spelled the same as its property.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account;

namespace Shared.Connect.Controller.Card {
    public class CardInfo {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("CardId")]
        public int CardId { get; set; }

        [JsonProperty("ContractId")]
        public int ContractId { get; set; }
        [JsonProperty("ContractCode")]
        public string ContractCode { get; set; }
        [JsonProperty("PartnerName")]
        public string PartnerName { get; set; }
        [JsonProperty("CustomerName")]
        public string CustomerName { get; set; }
        [JsonProperty("Serial")]
        public string Serial { get; set; }
        /// <summary>
        /// ExpireDate is a long number, not a DateTime, and this model does no conversion, so
        /// readers must turn it into a date themselves.
        /// </summary>
        [JsonProperty("ExpireDate")]
        public long ExpireDate { get; set; }
        /// <summary>
        /// Money and CurrentMoney are plain ints. A key missing from the JSON leaves 0, which can't
        /// be told apart from a real zero balance.
        /// </summary>
        [JsonProperty("Money")]
        public int Money { get; set; }
        [JsonProperty("CurrentMoney")]
        public int CurrentMoney { get; set; }
        [JsonProperty("Note")]
        public string Note { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("OtpVerification")]
        public OtpVerification OtpVerification { get; set; }
        [JsonProperty("PaidMethod")]
        public CardPaidMethod PaidMethod { get; set; }
        /// <summary>
        /// Limit is a number and LimitName is its text. This model does not keep the two in step.
        /// </summary>
        [JsonProperty("Limit")]
        public int Limit { get; set; }
        [JsonProperty("LimitName")]
        public string LimitName { get; set; }
        [JsonProperty("IsCardTypeShow")]
        public bool IsCardTypeShow { get; set; }

    }
}
