/*
 * Returns only a byte Status, tagged PropertyIndex 0.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingFeedbackResponseLater
    {
        [PropertyIndex(Index = 0)]
        public byte Status { get; set; }
    }
}
