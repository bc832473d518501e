/*
 * Describes one member card as exchanged in JSON. It covers identifiers, partner, serial and
 * expiry, money balances and limit, owner details, payment PIN and method, and display flags.
 * Every property has an explicit JsonProperty name, so renaming a C# property does not change its
 * key on the wire.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Card
{
    public class MemberCardV4Model
    {
        [JsonProperty("CardId")]
        public int CardId { get; set; }

        [JsonProperty("ContractId")]
        public int ContractId { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("PartnerName")]
        public string PartnerName { get; set; }

        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("ExpireDate")]
        public long ExpireDate { get; set; }

        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("BonusMoney")]
        public int BonusMoney { get; set; }

        [JsonProperty("CurrentMoney")]
        public int CurrentMoney { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("TimeUsed")]
        public int TimeUsed { get; set; }

        [JsonProperty("QRCode")]
        public string QRCode { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("PartnerId")]
        public int PartnerId { get; set; }

        [JsonProperty("SummaryInfo")]
        public string SummaryInfo { get; set; }

        [JsonProperty("LimitMoney")]
        public int LimitMoney { get; set; }

        [JsonProperty("MemberRankEnum")]
        public MemberRankEnum MemberRankEnum { get; set; }

        [JsonProperty("CardOwnerName")]
        public string CardOwnerName { get; set; }

        [JsonProperty("IsUnlimited")]
        public bool IsUnlimited { get; set; }

        [JsonProperty("PaymentPin")]
        public string PaymentPin { get; set; }

        [JsonProperty("PaidMethod")]
        public CardPaidMethod PaidMethod { get; set; }

        /// <summary>
        /// This is nullable and explicitly initialised to null, so a card with no gift-money value
        /// can be told apart from one where the value is false.
        /// </summary>
        [JsonProperty("IsGiftMoney")]
        public bool? IsGiftMoney { get; set; } = null;

        /// <summary>
        /// The wire key is lowercase "isPin", unlike the property name and most keys here; keep it
        /// as written to stay compatible with existing payloads.
        /// </summary>
        [JsonProperty("isPin")]
        public bool? IsPin { get; set; }

        [JsonProperty("Gender")]
        public GenderType Gender { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Birthday")]
        public long Birthday { get; set; }

        /// <summary>
        /// This key is also lowercase on the wire. Unlike IsPin this flag is not nullable, so when
        /// the key is absent during deserialisation the property stays false.
        /// </summary>
        [JsonProperty("isCardTypeShow")]
        public bool IsCardTypeShow { get; set; }
    }
}
