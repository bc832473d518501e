namespace Shared.Connect.Http
{
    public static class MethodNameJson
    {
        /// <summary>
        /// Lấy danh sách và trạng thái tất cả xe trong lịch sử chuyến với phiên bản mới nhất v3
        /// </summary>
        public const string OnlineHistoryV3 = "OnlineHistoryV3";

        /// <summary>
        /// Lấy danh sách và trạng thái tất cả xe trong lịch sử chuyến với phiên bản mới nhất v4
        /// </summary>
        public const string OnlineHistoryV4 = "OnlineHistoryV4";

        /// <summary>
        /// tracking user trong ios
        /// </summary>
        public const string TrackingLocation = "TrackingLocation";

        public const string RegisterV3 = "RegisterV3";

        public const string RegisterV4 = "RegisterV4";

        public const string RegisterV5 = "RegisterV5";

        public const string CustLogin = "CustLogin";
    }
}
