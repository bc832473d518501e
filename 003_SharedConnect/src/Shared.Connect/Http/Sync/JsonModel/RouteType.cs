namespace Shared.Connect.Http.Sync.JsonModel
{
    public enum RouteType
    {
        Ca24 = 0,

        /// <summary>
        /// 1: Nội thành
        /// </summary>
        Normal = 1,

        /// <summary>
        /// 2: Chiều về (không sử dụng)
        /// </summary>
        Return = 2,

        /// <summary>
        /// 3: Đưa đón sân bay
        /// </summary>
        Airport = 3,

        /// <summary>
        /// 4: Đường dài
        /// </summary>
        LongWay = 4,

        /// <summary>
        /// 5: Bảng giá thương lượng
        /// </summary>
        ContactWay = 5,

        Delivery = 6
    }
}
