/*
 * Carries a sale-code check, tagged PropertyIndex 0 through 7. It holds the company, promo code,
 * user name and password, car type, a route id defaulting to 0, and current coordinates.
 * CheckSaleOffCodeV2Controller and CheckSaleOffCodeV3Controller both take it as their request, so
 * any change here affects both.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CheckSaleOffCodeRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public string PromoCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string UserName { get; set; }

        [PropertyIndex(Index = 3)]
        public string Password { get; set; }

        [PropertyIndex(Index = 4)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 5)]
        public int RouteId { get; set; } = 0;

        [PropertyIndex(Index = 6)]
        public float CurrentLat { get; set; } = 0;

        [PropertyIndex(Index = 7)]
        public float CurrentLng { get; set; } = 0;
    }
}
