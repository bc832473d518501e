/*
 * Returns a byte Status and a Message string, tagged PropertyIndex 0 and 1.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class PromotionDashboardResponse
    {
        [PropertyIndex(Index = 0)]
        public byte Status { get; set; }

        [PropertyIndex(Index = 1)]
        public string Message { get; set; }
    }
}
