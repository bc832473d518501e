/*
 * Carries a price-calculation query, tagged PropertyIndex 0 through 8 in order. It holds source
 * and destination coordinates as floats that default to 0, then company, car type, request type,
 * promotion code and phone number. CalcPriceNewV3Controller takes it as its request type.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CalcPriceRequest
    {
        [PropertyIndex(Index = 0)]
        public float SrcLocationLat { get; set; } = 0;

        [PropertyIndex(Index = 1)]
        public float SrcLocationLong { get; set; } = 0;

        [PropertyIndex(Index = 2)]
        public float DstLocationLat { get; set; } = 0;

        [PropertyIndex(Index = 3)]
        public float DstLocationLong { get; set; } = 0;

        [PropertyIndex(Index = 4)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 5)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 6)]
        public int RequestType { get; set; }

        [PropertyIndex(Index = 7)]
        public string PromotionCode { get; set; }

        [PropertyIndex(Index = 8)]
        public string PhoneNumber { get; set; }
    }
}
