/*
 * Carries four booking response values, each tagged with PropertyIndex 0: a byte Status, a
 * BookCode string, a Message string and a LiftbanTime held as a long.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingViaReponseModel
    {
        [PropertyIndex(Index = 0)]
        public byte Status { get; set; }

        [PropertyIndex(Index = 0)]
        public string BookCode { get; set; }

        [PropertyIndex(Index = 0)]
        public string Message { get; set; }

        [PropertyIndex(Index = 0)]
        public long LiftbanTime { get; set; }
    }
}
