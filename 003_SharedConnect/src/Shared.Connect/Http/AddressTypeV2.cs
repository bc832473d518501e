namespace Shared.Connect.Http
{
    public enum AddressTypeV2
    {
        /// <summary>
        /// Văn phòng
        /// </summary>
        Office = 1,

        /// <summary>
        /// Nhà ở
        /// </summary>
        Home = 2,

        /// <summary>
        /// Thường xuyên
        /// </summary>
        Favourite = 3,

        /// <summary>
        /// Trường học
        /// </summary>
        School = 4,

        /// <summary>
        /// Lịch sử / Đón vãng lai
        /// </summary>
        History = 5
    }
}
