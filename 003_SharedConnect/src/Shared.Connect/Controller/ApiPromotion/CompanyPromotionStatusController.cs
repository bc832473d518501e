/*
 * Defines the JSON contract for looking up company promotion statuses. The request carries a user
 * name, a password and a list of company ids. The response returns a list of items, each pairing a
 * company id with a status. The controller adds nothing of its own, and its HttpJsonAction base
 * takes both types as its type arguments.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.ApiPromotion
{
    public class CompanyPromotionStatusController : HttpJsonAction<CompanyPromotionStatusRequest, CompanyPromotionStatusResponse>
    {

    }
    public class CompanyPromotionStatusRequest
    {
        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("CompanyIds")]
        public List<int> CompanyIds { get; set; }
    }

    public class CompanyPromotionStatusResponse
    {
        [JsonProperty("CompanyPromotionStatusItems")]
        public List<CompanyPromotionStatusItem> CompanyPromotionStatusItems { get; set; }
    }

    public class CompanyPromotionStatusItem
    {
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("Status")]
        public CompanyPromotionStatusEnum Status { get; set; }

    }

}
