/*
 * Feature switches for member cards, bonus points, top-up and PIN handling, read from JSON with
 * camelCase keys. Keys missing from the JSON leave each bool false, except IsChangePin, which
 * defaults to true. PinLength defaults to 4.
 */
using Newtonsoft.Json;
using Shared.Connect.Http;

namespace Shared.Connect.ModelConfig
{
    public class MemberCardAndBonusPointConfig
    {
        [JsonProperty("useMemberCard")]
        public bool UseMemberCard { get; set; }

        [JsonProperty("useBonusPoint")]
        public bool UseBonusPoint { get; set; }

        [JsonProperty("isRechargeByWeb")]
        public bool IsRechargeByWeb { get; set; }

        [JsonProperty("useGiftMoneyFeature")]
        public bool UseGiftMoneyFeature { get; set; }

        [JsonProperty("isPin")]
        public bool IsPin { get; set; }

        [JsonProperty("isScanQr")]
        public bool IsScanQr { get; set; }

        /// <summary>
        /// The JSON key isAssociateCard fills IsAssociateApp, while isAssociate below fills
        /// IsAssociate.
        /// </summary>
        [JsonProperty("isAssociateCard")]
        public bool IsAssociateApp { get; set; }

        [JsonProperty("isAdd")]
        public bool IsAdd { get; set; }

        [JsonProperty("isAssociate")]
        public bool IsAssociate { get; set; }

        [JsonProperty("isChangePin")]
        public bool IsChangePin { get; set; } = true;

        [JsonProperty("pinLength")]
        public int PinLength { get; set; } = 4;

        /// <summary>
        /// This key is PascalCase, unlike the others in this class.
        /// </summary>
        [JsonProperty("TopUpCardType")]
        public TopUpCardType TopUpCardType { get; set; }
    }
}
