/*
 * Status reply echoing MyRefId and ReferCode, with the code's ReferCodeStatus and a message about
 * the user info update.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class GetRefCodeStatusResponse
    {
        [JsonProperty("MyRefId")] public string MyRefId { get; set; }
        [JsonProperty("ReferCode")] public string ReferCode { get; set; }

        [JsonProperty("ReferCodeStatus")] public ReferCodeStatus ReferCodeStatus { get; set; }

        [JsonProperty("UpdateUserInfoMessage")]
        public string UpdateUserInfoMessage { get; set; }
    }
}
