using System.ComponentModel;

namespace Shared.Connect.Http
{
    public enum MapProviderEnum
    {
        /// <summary>
        /// 0. Không tìm thấy dịch vụ tìm kiếm nào
        /// </summary>
        [Description("Service not found!!")] Empty = 0,

        /// <summary>
        /// None: Tìm kiếm tuần tự
        /// </summary>
        [Description("Tìm kiếm tuần tự")] None = 100,

        /// <summary>
        /// 1. Tìm kiếm bằng dịch vụ Google
        /// </summary>
        [Description("Google")] Google = 1,

        /// <summary>
        /// 2. Tìm kiếm bằng dịch vụ Bamap của BA
        /// </summary>
        [Description("BAMap")] BAMap = 2,

        /// <summary>
        /// 6. Tìm kiếm bằng dịch vụ NC
        /// </summary>
        [Description("PNC")] ResearchDepartment = 6,

        /// <summary>
        /// 8. Tìm kiếm bằng dịch vụ goong.io
        /// </summary>
        [Description("Goong")] Goong = 8,

        /// <summary>
        /// 9. Tìm kiếm bằng dịch vụ NC2
        /// </summary>
        [Description("new PNC")] NewResearchDepartment = 9,

        /// <summary>
        /// 10. Tìm kiếm bằng dịch vụ GeocodingGateway
        /// </summary>
        [Description("GeocodingGateway")] GCGateway = 10,

        /// <summary>
        /// 11. Tìm kiếm bằng dịch vụ VietMap
        /// </summary>
        [Description("VietMap")] VietMap = 11,

        /// <summary>
        /// 12. Tìm kiếm bằng dịch vụ VNMap
        /// </summary>
        [Description("VNMap")] VNMap = 12,
    }
}
