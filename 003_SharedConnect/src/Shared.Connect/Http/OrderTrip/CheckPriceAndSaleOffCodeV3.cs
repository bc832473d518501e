/*
 * Defines the V3 price and sale-code check, whose controller pairs the V3 request with the V3
 * response. The request repeats the earlier request's fields at indexes 0 to 12 and adds a second
 * destination point at 13 and 14. The response keeps the V2 response's index and type layout, with
 * several properties renamed, and appends OtherPolyline at index 13.
 */
using System.Collections.Generic;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.OrderTrip
{
    public class CheckPriceAndSaleOffCodeV3Controller : Core.HttpAction<CheckPriceAndSaleOffCodeRequestV3, CheckPriceAndSaleOffCodeResponseV3>
    {
        public override string GetMethodName()
        {
            return "CheckPriceAndSaleOffCodeV3";
        }
    }
    public class CheckPriceAndSaleOffCodeRequestV3
    {
        [PropertyIndex(Index = 0)] public int CompanyId { get; set; }
        [PropertyIndex(Index = 1)] public string SaleCode { get; set; }
        [PropertyIndex(Index = 2)] public string UserName { get; set; }
        [PropertyIndex(Index = 3)] public string Password { get; set; }
        [PropertyIndex(Index = 4)] public int CarTypeId { get; set; }
        [PropertyIndex(Index = 5)] public int RouterId { get; set; }
        [PropertyIndex(Index = 6)] public float FromCoordinateLat { get; set; }
        [PropertyIndex(Index = 7)] public float FromCoordinateLng { get; set; }
        [PropertyIndex(Index = 8)] public float ToCoordinateLat { get; set; }
        [PropertyIndex(Index = 9)] public float ToCoordinateLng { get; set; }
        [PropertyIndex(Index = 10)] public int Distance { get; set; }
        [PropertyIndex(Index = 11)] public int FeaturedId { get; set; }
        [PropertyIndex(Index = 12)] public byte PromotionActionType { get; set; }
        /// <summary>
        /// The second destination comes after PromotionActionType, so indexes 0 to 12 stay the same
        /// as in CheckPriceAndSaleOffCodeRequest.
        /// </summary>
        [PropertyIndex(Index = 13)] public float ToCoordinateLat2 { get; set; }
        [PropertyIndex(Index = 14)] public float ToCoordinateLng2 { get; set; }
    }
    
    public class CheckPriceAndSaleOffCodeResponseV3
    {
        /// <summary>
        /// This has the same position and type as Status in the V2 response; only the name differs.
        /// The same holds for ValueSaleOffCode, PromoteCompanyIds, Message, MinPrice, MaxPrice and
        /// IsOverDistance.
        /// </summary>
        [PropertyIndex(Index = 0)] public byte SaleCodeStatus { get; set; }
        [PropertyIndex(Index = 1)] public string SaleOffValue { get; set; }
        [PropertyIndex(Index = 2)] public int ValueSaleOffCode { get; set; }
        [PropertyIndex(Index = 3)] public string PromoteCompanyIds { get; set; }
        [PropertyIndex(Index = 4)] public string Message { get; set; }
        [PropertyIndex(Index = 5)] public int Distance { get; set; }
        [PropertyIndex(Index = 6)] public int Duration { get; set; }
        [PropertyIndex(Index = 7)] public string Polyline { get; set; }
        [PropertyIndex(Index = 8)] public int MinPrice { get; set; }
        [PropertyIndex(Index = 9)] public int MaxPrice { get; set; }
        [PropertyIndex(Index = 10)] public List<VehicleWithPriceV2> ChildPrices { get; set; }
        [PropertyIndex(Index = 11)] public byte SummaryTypePrice { get; set; }
        [PropertyIndex(Index = 12)] public bool IsOverDistance { get; set; }
        /// <summary>
        /// Only V3 has this field, and it takes the next free index, 13, after IsOverDistance.
        /// </summary>
        [PropertyIndex(Index = 13)] public string OtherPolyline { get; set; }
    }
}
