/*
 * Returns a sale-code check result, tagged PropertyIndex 0 to 2: a byte Status, a detail string
 * and an integer MoneySale.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CheckSaleOffCodeReponse
    {
        [PropertyIndex(Index = 0)]
        public byte Status { get; set; } // 0 lỗi 1 đúng mã

        [PropertyIndex(Index = 1)]
        public string SaleDetail { get; set; }

        [PropertyIndex(Index = 2)]
        public int MoneySale { get; set; }
    }
}
