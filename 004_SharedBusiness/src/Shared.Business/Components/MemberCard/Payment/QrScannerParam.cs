/*
 * Carries one string value that Newtonsoft.Json reads and writes under the JSON key "Serial".
 */
using Newtonsoft.Json;

namespace Shared.Business.Components.MemberCard.Payment
{
    public class QrScannerParam
    {
        [JsonProperty("Serial")] public string Serial { get; set; }
    }
}
