/*
 * Returns the outcome of a charge, tagged PropertyIndex 0 through 3: a Success flag, an image
 * link, a bill number and a message string.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CustCardChargeResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Success { get; set; }

        [PropertyIndex(Index = 1)]
        public string ImageLink { get; set; } // QR CODE để thanh toán

        [PropertyIndex(Index = 2)]
        public string BillNumber { get; set; }

        [PropertyIndex(Index = 3)]
        public string Msg { get; set; }
    }
}
