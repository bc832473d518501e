/*
 * Shares the route, promotion, price and fee fields of the price and sale-code checks across
 * versions. The per-vehicle entry type is left open as T, so each version plugs in its own item
 * class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// V4 fixes T to VehicleWithPriceV2 through CheckPriceAndSaleOffCodeResponseV4.
    /// </summary>
    public class CheckPriceAndSaleOffCodeResponse<T>
    {
        [JsonProperty("SaleCodeStatus")] public PromotionStatus SaleCodeStatus { get; set; }

        [JsonProperty("SaleOffValue")] public string SaleOffValue { get; set; }

        [JsonProperty("ValueSaleOffCode")] public int ValueSaleOffCode { get; set; }

        //Nếu null hoặc rỗng thì áp dụng với mọi hãng, nếu có thì danh sách Id của mã được áp dụng ngăn cách nhau bằng dấu ,
        [JsonProperty("PromoteCompanyIds")] public string PromoteCompanyIds { get; set; }


        [JsonProperty("Message")] public string Message { get; set; }

        [JsonProperty("Distance")] public int Distance { get; set; }

        [JsonProperty("Duration")] public int Duration { get; set; }

        [JsonProperty("Polyline")] public string Polyline { get; set; }

        [JsonProperty("Price")] public int Price { get; set; }
        
        [JsonProperty("MaxPrice")] public int MaxPrice { get; set; }

        /// <summary>
        /// Named ChildPrices in C# but Prices on the wire, the same JSON key
        /// CheckBeforeBookOrderResponse uses for its list; it is null when the field is absent.
        /// </summary>
        [JsonProperty("Prices")] public List<T> ChildPrices { get; set; }

        [JsonProperty("SummaryTypePrice")] public byte SummaryTypePrice { get; set; }
        
        [JsonProperty("IsOverDistance")]
        public bool IsOverDistance { get; set; }

        [JsonProperty("OtherPolyline")]
        public string OtherPolyline { get; set; }
        
        [JsonProperty("TimeFee")]
        public int TimeFee { get; set; }
        
        [JsonProperty("DebtFee")]
        public int DebtFee { get; set; }

        [JsonProperty("WeightFee")]
        public int WeightFee { get; set; }
    }
}
