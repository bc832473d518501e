namespace Shared.Connect.Http
{
    /// <summary>
    /// Loại địa chỉ
    /// </summary>
    public enum AddressType
    {
        /// <summary>
        /// Nhà riêng
        /// </summary>
        Home = 0,

        /// <summary>
        /// Công ty
        /// </summary>
        Company = 1,

        /// <summary>
        /// Khác
        /// </summary>
        Other = 2
    }
}
