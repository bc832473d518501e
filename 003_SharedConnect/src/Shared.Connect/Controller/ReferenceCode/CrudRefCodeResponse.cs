/*
 * Reply to a reference-code CRUD call: the operation result as CrudRefCodeStatus and the code's
 * ReferCodeStatus.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class CrudRefCodeResponse
    {
        [JsonProperty("CrudRefCodeStatus")] public CrudRefCodeStatus CrudRefCodeStatus { get; set; }

        [JsonProperty("ReferCodeStatus")] public ReferCodeStatus ReferCodeStatus { get; set; }
    }
}
