/*
 * Carries a sale-code check for CheckPromotionDashboardController, tagged PropertyIndex 0 through
 * 5. It holds the company, SaleCode, user name and password, and the starting coordinates as
 * floats.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class PromotionDashboardRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public string SaleCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string UserName { get; set; }

        [PropertyIndex(Index = 3)]
        public string Password { get; set; }

        [PropertyIndex(Index = 4)]
        public float FromCoordinateLat { get; set; }

        [PropertyIndex(Index = 5)]
        public float FromCoordinateLng { get; set; }
    }
}
