/*
 * Reports a Status flag that is false by default and a Message string, tagged PropertyIndex 1 and
 * 2.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CustChangeAddressResponse
    {
        [PropertyIndex(Index = 1)]
        public bool Status { get; set; } = false;

        [PropertyIndex(Index = 2)]
        public string Message { get; set; }
    }
}
