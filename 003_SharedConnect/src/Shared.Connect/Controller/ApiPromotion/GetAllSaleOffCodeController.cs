/*
 * Pairs the shared sale-off code request with a response that returns the promotion codes as a
 * list, and takes all behaviour from BaseController.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.ApiPromotion
{
    public class GetAllSaleOffCodeController : BaseController<GetSaleOffCodeV5Request, GetAllSaleOffCodeResponse> { }

    public class GetAllSaleOffCodeResponse {
        [JsonProperty("SaleOffCodes")]
        public List<PromotionCodeV5> SaleOffCodes { get; set; }
    }
}
