/*
 * Holds the reply that CheckPriceAndSaleOffCodeV2Controller returns. Indexes 0 to 3 match the
 * older response. PromoteType is gone, so Msg and each later field through ChildPrices sit one
 * index lower. ChildPrices uses VehicleWithPriceV2, and SummaryTypePrice and IsOverLong take the
 * last two slots.
 */
using System.Collections.Generic;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.OrderTrip
{
    public class CheckPriceAndSaleOffCodeResponseV2
    {
        [PropertyIndex(Index = 0)] public byte Status { get; set; }
        [PropertyIndex(Index = 1)] public string SaleOffValue { get; set; }
        [PropertyIndex(Index = 2)] public int MoneySale { get; set; }
        [PropertyIndex(Index = 3)] public string PromoteForCompanyIds { get; set; }
        [PropertyIndex(Index = 4)] public string Msg { get; set; }
        [PropertyIndex(Index = 5)] public int Distance { get; set; }
        [PropertyIndex(Index = 6)] public int Duration { get; set; }
        [PropertyIndex(Index = 7)] public string Polyline { get; set; }
        [PropertyIndex(Index = 8)] public int PriceMin { get; set; }
        [PropertyIndex(Index = 9)] public int PriceMax { get; set; }
        [PropertyIndex(Index = 10)] public List<VehicleWithPriceV2> ChildPrices { get; set; }
        [PropertyIndex(Index = 11)] public byte SummaryTypePrice { get; set; }
        [PropertyIndex(Index = 12)] public bool IsOverLong { get; set; }
    }
}
