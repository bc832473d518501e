/*
 * Status lookup by user name, own ref id and code; YourReferCode travels under the JSON key
 * ReferCode.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class GetRefCodeStatusRequest
    {
        [JsonProperty("UserName")] public string UserName { get; set; }
        [JsonProperty("MyRefId")] public string MyRefId { get; set; }

        [JsonProperty("ReferCode")] public string YourReferCode { get; set; }
    }
}
