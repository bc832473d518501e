/*
 * Response for AlertEmergency, holding only a status flag at index 0.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class AlertEmergencyResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }
}
