/*
 * Holds three QR code values for Json.NET serialization, each under a JSON key identical to its
 * property name.
 */
using Shared.Connect.Constant;
using Newtonsoft.Json;

namespace Shared.Business.Components.MemberCard
{
    public class CardQrCodeModel
    {
        [JsonProperty("IsStaxi")]
        public bool IsStaxi { get; set; }

        [JsonProperty("Serial")]
        public string Serial { get; set; }

        /// <summary>
        /// The QrcodeSourceGenerator type comes from the Shared.Connect.Constant import.
        /// </summary>
        [JsonProperty("QrSource")]
        public QrcodeSourceGenerator QrSource { get; set; }
    }
}
