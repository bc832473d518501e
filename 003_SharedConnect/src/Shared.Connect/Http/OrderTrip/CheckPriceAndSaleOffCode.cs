/*
 * Declares the messages for a price and sale-code check. The request carries a company, a sale
 * code, account credentials, a car type, a route, start and end coordinates, a distance, a
 * featured id and a promotion action type. The response carries a status, discount fields and
 * price-range fields. The V2 controller at the end pairs this request with
 * CheckPriceAndSaleOffCodeResponseV2, not with the response class here, and names its call through
 * GetMethodName. Every property carries a PropertyIndex from the SerializeByte namespace, numbered
 * from 0 upward in declaration order.
 */
using System.Collections.Generic;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.OrderTrip
{
    public class CheckPriceAndSaleOffCodeRequest
    {
        [PropertyIndex(Index = 0)] public int CompanyId { get; set; }
        [PropertyIndex(Index = 1)] public string SaleCode { get; set; }
        [PropertyIndex(Index = 2)] public string UserName { get; set; }
        [PropertyIndex(Index = 3)] public string Password { get; set; }
        [PropertyIndex(Index = 4)] public int CarTypeId { get; set; }
        [PropertyIndex(Index = 5)] public int RouterId { get; set; }
        /// <summary>
        /// The coordinates are single-precision floats, so each latitude or longitude keeps only
        /// about seven significant digits.
        /// </summary>
        [PropertyIndex(Index = 6)] public float FromCoordinateLat { get; set; }
        [PropertyIndex(Index = 7)] public float FromCoordinateLng { get; set; }
        [PropertyIndex(Index = 8)] public float ToCoordinateLat { get; set; }
        [PropertyIndex(Index = 9)] public float ToCoordinateLng { get; set; }
        [PropertyIndex(Index = 10)] public int Distance { get; set; }
        [PropertyIndex(Index = 11)] public int FeaturedId { get; set; }
        [PropertyIndex(Index = 12)] public byte PromotionActionType { get; set; }
    }

    public class CheckPriceAndSaleOffCodeResponse
    {
        [PropertyIndex(Index = 0)] public byte Status { get; set; }
        [PropertyIndex(Index = 1)] public string SaleOffValue { get; set; }
        [PropertyIndex(Index = 2)] public int MoneySale { get; set; }
        [PropertyIndex(Index = 3)] public string PromoteForCompanyIds { get; set; }
        [PropertyIndex(Index = 4)] public int PromoteType { get; set; }
        [PropertyIndex(Index = 5)] public string Msg { get; set; }
        [PropertyIndex(Index = 6)] public int Distance { get; set; }
        [PropertyIndex(Index = 7)] public int Duration { get; set; }
        [PropertyIndex(Index = 8)] public string Polyline { get; set; }
        [PropertyIndex(Index = 9)] public int PriceMin { get; set; }
        [PropertyIndex(Index = 10)] public int PriceMax { get; set; }
        [PropertyIndex(Index = 11)] public List<VehicleWithPrice> ChildPrices { get; set; }
        [PropertyIndex(Index = 12)] public byte PriceType { get; set; }
        [PropertyIndex(Index = 13)] public string SaleCode { get; set; }
    }
    
    /// <summary>
    /// The request type is the class declared above. The response is the V2 class from its own
    /// file, whose index layout differs from CheckPriceAndSaleOffCodeResponse from index 4 onward.
    /// </summary>
    public class CheckPriceAndSaleOffCodeV2Controller: Core.HttpAction<CheckPriceAndSaleOffCodeRequest, CheckPriceAndSaleOffCodeResponseV2>
    {
        public override string GetMethodName()
        {
            return "CheckPriceAndSaleOffCodeV2";
        }
    }
}
