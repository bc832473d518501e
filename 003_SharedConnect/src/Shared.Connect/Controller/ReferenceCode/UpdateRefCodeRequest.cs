/*
 * Update request for one reference code, sent with user name, id, code and the chosen status; the
 * accept and deny values are noted on its first property.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class UpdateRefCodeRequest
    {
        //if Accept - ReferCodeStatus = 1
        //if Deny -  ReferCodeStatus = 2
        [JsonProperty("UserName")] public string UserName { get; set; }
        [JsonProperty("Id")] public int Id { get; set; }
        [JsonProperty("ReferCode")] public string ReferCode { get; set; }
        [JsonProperty("ReferCodeStatus")] public ReferCodeStatus ReferCodeStatus { get; set; }
    }
}
