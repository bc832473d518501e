/*
 * Extends CrudRequest with the caller's own reference code, the other party's code and a
 * ReferCodeStatus.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class CrudRefCodeRequest : CrudRequest
    {
        [JsonProperty("MyReferCode")] public string MyReferCode { get; set; }

        [JsonProperty("YourReferCode")] public string YourReferCode { get; set; }

        [JsonProperty("ReferCodeStatus")] public ReferCodeStatus ReferCodeStatus { get; set; }
    }
}
