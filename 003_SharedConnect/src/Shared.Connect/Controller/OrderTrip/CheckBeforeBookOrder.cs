/*
 * Describes the wire contract for checking a trip before it is booked. A controller is bound to
 * the V5 price and sale-code request, and the response carries route data, the promotion outcome,
 * fees, card and work-time data, and a list of priced items, one per vehicle. The controller has
 * an empty body, so all sending and parsing comes from HttpJsonAction with these two types. JSON
 * names come from the JsonProperty strings. Renaming a C# property leaves the wire format as it
 * is, while editing an attribute string changes it.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Core.Model;
using System.Collections.Generic;
using Shared.Connect.Controller.PriceTable;
using Newtonsoft.Json.Converters;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Takes the same request type as CheckPriceAndSaleOffCodeV6Controller, so a pre-booking check
    /// sends the same input as a V5 or V6 price check.
    /// </summary>
    public class CheckBeforeBookOrderController : HttpJsonAction<CheckPriceAndSaleOffCodeRequestV5, CheckBeforeBookOrderResponse>
    {
    }

    /// <summary>
    /// Carries every field of CheckPriceAndSaleOffCodeResponse with a concrete item type, plus
    /// CardBalance, WorkTimeData and GroupError, but does not inherit from it.
    /// </summary>
    public class CheckBeforeBookOrderResponse
    {
        [JsonProperty("SaleCodeStatus")] public PromotionStatus SaleCodeStatus { get; set; }

        [JsonProperty("SaleOffValue")] public string SaleOffValue { get; set; }

        [JsonProperty("ValueSaleOffCode")] public int ValueSaleOffCode { get; set; }

        [JsonProperty("PromoteCompanyIds")] public string PromoteCompanyIds { get; set; }

        [JsonProperty("Message")] public string Message { get; set; }

        [JsonProperty("Distance")] public int Distance { get; set; }

        [JsonProperty("Duration")] public int Duration { get; set; }

        [JsonProperty("Polyline")] public string Polyline { get; set; }

        [JsonProperty("Price")] public int Price { get; set; }
        
        [JsonProperty("MaxPrice")] public int MaxPrice { get; set; }

        /// <summary>
        /// Json.NET leaves this null when the reply has no Prices field, so read it with a null
        /// check.
        /// </summary>
        [JsonProperty("Prices")] public List<CheckBeforeBookOrderItem> Prices { get; set; }

        [JsonProperty("SummaryTypePrice")] public byte SummaryTypePrice { get; set; }
        
        [JsonProperty("IsOverDistance")]
        public bool IsOverDistance { get; set; }

        [JsonProperty("OtherPolyline")]
        public string OtherPolyline { get; set; }
        
        [JsonProperty("TimeFee")]
        public int TimeFee { get; set; }
        
        /// <summary>
        /// This is the trip-level fee; each CheckBeforeBookOrderItem also has its own DebtFee under
        /// the same JSON name.
        /// </summary>
        [JsonProperty("DebtFee")]
        public int DebtFee { get; set; }

        [JsonProperty("WeightFee")]
        public int WeightFee { get; set; }
        
        [JsonProperty("CardBalance")]
        public int CardBalance { get; set; }
        
        [JsonProperty("WorkTimeData")]
        public WorkTimeData WorkTimeData { get; set; }
        
        [JsonProperty("GroupError")]
        public GroupErrorEnum GroupError { get; set; }
    }

    public class CheckBeforeBookOrderItem
    {
        /// <summary>
        /// Sent and read as CarType even though the C# name is VehicleId.
        /// </summary>
        [JsonProperty("CarType")] public int VehicleId { get; set; }
        [JsonProperty("Price")] public int Price { get; set; }
        [JsonProperty("DriverPrice")] public int DriverPrice { get; set; }
        [JsonProperty("MoneySale")] public int MoneySale { get; set; }
        [JsonProperty("PercentSale")] public int PercentSale { get; set; }
        [JsonProperty("ValueSale")] public int ValueSale { get; set; }

        [JsonProperty("SuggestSaleCode")]
        public string SuggestSaleCode { get; set; }

        [JsonProperty("PercentAddition")] public int PercentAddition { get; set; }
        [JsonProperty("ValueAddition")] public int ValueAddition { get; set; }
        
        [JsonProperty("PromoteFormat")]        public int PromoteFormat { get; set; }



        //Loại giảm đối với CRD| PriceType = 0: KMCB; PriceType = 1: KMSG; PriceType = 2: KMCH
        [JsonProperty("PriceType")] public byte PriceType { get; set; }

        [JsonProperty("Description")] public string Description { get; set; }
        [JsonProperty("DebtFee")] public int DebtFee { get; set; }
        
        /// <summary>
        /// Trạng thái cho phép tăng giá khi đặt với loại xe này
        /// 0: Không có tăng giá
        /// 1: Không cho phép tăng giá
        /// 2: Cho phép tăng giá
        /// </summary>
        [JsonProperty("IncreaseStatus")] public int IncreaseStatus { get; set; }
        
        /// <summary>
        /// Đúng/Sai đồng bộ với tài khoản thẻ
        /// </summary>
        [JsonProperty("LowBalance")] public bool LowBalance { get; set; }
    }
}
