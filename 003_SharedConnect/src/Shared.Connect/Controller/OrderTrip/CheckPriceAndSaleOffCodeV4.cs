/*
 * Defines the V4 price and sale-code check. The request carries login, company, car type, route,
 * start and end coordinates, goods and weight data, debt and service ids. The response is the
 * shared generic response with VehicleWithPriceV2 entries. The controller differs from the empty
 * ones in these files by overriding GetMethodName with a fixed string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Core.Model;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Core.Model.LatLong;

namespace Shared.Connect.Controller.OrderTrip
{
    public class CheckPriceAndSaleOffCodeV4Controller : HttpJsonAction<CheckPriceAndSaleOffCodeRequestV4, CheckPriceAndSaleOffCodeResponseV4>
    {
        protected override string GetMethodName()
        {
            // A literal rather than nameof, so renaming the class leaves this value unchanged.
            return "CheckPriceAndSaleOffCodeV4";
        }
    }

    public class CheckPriceAndSaleOffCodeRequestV4
    {
        [JsonProperty("CompanyId")] public int CompanyId { get; set; }
        [JsonProperty("SaleCode")] public string SaleCode { get; set; }
        [JsonProperty("UserName")] public string UserName { get; set; }
        [JsonProperty("Password")] public string Password { get; set; }
        [JsonProperty("CarTypeId")] public int CarTypeId { get; set; }
        [JsonProperty("RouterId")] public int RouterId { get; set; }
        [JsonProperty("FromCoordinate")] public LatLngFloat5Dot FromCoordinate { get; set; }
        [JsonProperty("ToCoordinate")] public LatLngFloat5Dot ToCoordinate { get; set; }
        [JsonProperty("DistanceBefore")] public int DistanceBefore { get; set; }
        [JsonProperty("HighlightAddressId")] public int HighlightAddressId { get; set; }
        [JsonProperty("PromoteUseType")] public PromotionActionType PromoteUseType { get; set; }
        [JsonProperty("OtherCoordinate")] public LatLngFloat5Dot OtherCoordinate { get; set; }

        [JsonProperty("GoodsId")] public int GoodsId { get; set; }
        [JsonProperty("WeightId")] public int WeightId { get; set; }
        [JsonProperty("DebtMoney")] public double DebtMoney { get; set; }
        [JsonProperty("Weight")] public double Weight { get; set; }

        /// <summary>
        /// Serialized as JSON null when left unset, since Json.NET writes nulls by default.
        /// </summary>
        [JsonProperty("ServiceIds")] public List<int> ServiceIds { get; set; }
    }

    /// <summary>
    /// Empty subclass that only fixes T, giving the controller a concrete response type.
    /// </summary>
    public class CheckPriceAndSaleOffCodeResponseV4: CheckPriceAndSaleOffCodeResponse<VehicleWithPriceV2>
    {
       
    }
}
