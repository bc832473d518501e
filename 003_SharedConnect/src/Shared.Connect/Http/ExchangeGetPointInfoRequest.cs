/*
 * Holds only a PhoneNumber, tagged PropertyIndex 0, for a point-info lookup.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class GetExchangePointInfoRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }
    }
}
