/*
 * Base request that carries a company id. If a caller never sets CompanyId, it keeps the int
 * default of zero.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.BaseRequest
{
    public class CompanyRequest
    {
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
    }
}
