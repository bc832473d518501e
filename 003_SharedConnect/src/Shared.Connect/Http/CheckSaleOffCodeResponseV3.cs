using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CheckSaleOffCodeResponseV3
    {
        /// <summary>
        /// 0: Lỗi, 1: OK Đúng code
        /// </summary>
        [PropertyIndex(Index = 0)]
        public byte Status { get; set; }

        /// <summary>
        /// Chi tiết mã khuyến mãi
        /// </summary>
        [PropertyIndex(Index = 1)]
        public string SaleDetail { get; set; }

        /// <summary>
        /// Số tiền được giảm
        /// </summary>
        [PropertyIndex(Index = 2)]
        public int MoneySale { get; set; }

        /// <summary>
        /// Mã hãng nào được sử dụng
        /// </summary>
        [PropertyIndex(Index = 3)]
        public string PromoteForCompanyIds { get; set; }

        /// <summary>
        /// Loại mã khuyến mãi
        /// </summary>
        [PropertyIndex(Index = 4)]
        public int PromoteType { get; set; }
    }
}
