/*
 * GetRefCodeResponse is a ListResponse of ConfirmRefModel, one entry per person with id, name,
 * phone, gender and reference code. UpdateRefCodeResponse reuses the same entry type in its Models
 * list.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class GetRefCodeResponse : ListResponse<ConfirmRefModel>
    {
    }

    public class ConfirmRefModel
    {
        [JsonProperty("Id")] public int Id { get; set; }
        [JsonProperty("Name")] public string Name { get; set; }
        [JsonProperty("PhoneNumber")] public string PhoneNumber { get; set; }
        [JsonProperty("Gender")] public GenderType Gender { get; set; }
        [JsonProperty("ReferenceCode")] public string ReferenceCode { get; set; }
    }
}
