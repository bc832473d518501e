/*
 * Holds operation names as string constants, loosely grouped by feature: registration and login,
 * data sync, sale-off codes, pricing, feedback, news, bookings, cards and rewards. Several
 * operations appear in numbered versions side by side, each with its own separate string. Because
 * every member is const, its value is copied into any referencing assembly when that assembly is
 * compiled. A changed string therefore takes effect there only after that assembly is rebuilt.
 */
namespace Shared.Connect.Http
{
    public static class MethodName
    {
        public const string Register = "Register";

        /// <summary>
        /// Register, RegisterV2 and RegisterV3 are three distinct strings, so adding a version here
        /// never replaces an older one.
        /// </summary>
        public const string RegisterV2 = "RegisterV2";

        public const string RegisterV3 = "RegisterV3";

        public const string CustLogin = "CustLogin";

        /// <summary>
        /// The field name and its value differ: GetOverview yields the string "Onboarding".
        /// </summary>
        public const string GetOverview = "Onboarding";

        public const string Validate = "Validate";

        /// <summary>
        /// Xử lý Tạo phản hồi/Góp ý của người dùng.
        /// </summary>
        public const string AppFeedback = "AppFeedback";

        /// <summary>
        /// The sync names V3 through V6 and SyncDataAlteTra exist side by side as unrelated
        /// strings, and nothing here marks any of them as current.
        /// </summary>
        public const string SyncDataV3 = "SyncDataV3";
        public const string SyncDataV4 = "SyncDataV4";
        public const string SyncDataV5 = "SyncDataV5";

        public const string SyncDataV6 = "SyncDataV6";

        public const string SyncDataAlteTra = "SyncDataAlteTra";

        public const string OnlineHistory = "OnlineHistory";

        public const string OnlineHistoryV2 = "OnlineHistoryV2";
        public const string GetCustomerHelper = "GetCustomerHelper";

        /// <summary>
        /// The value has a 2 suffix that the field name lacks, so Delete yields "Delete2".
        /// </summary>
        public const string Delete = "Delete2";

        /// <summary>
        /// This follows the same pattern as Delete: Trusted yields "Trusted2".
        /// </summary>
        public const string Trusted = "Trusted2";

        public const string RealTimeCarInfo3 = "RealTimeCarInfo3";

        public const string RealTimeCarInfo4 = "RealTimeCarInfo4";

        public const string CalcPriceNewV3 = "CalcPriceNewV3";

        public const string GetAddress = "GetAddress";

        public const string GetSaleOffCode = "GetSaleOffCode";
        public const string GetSaleOffCodeV3 = "GetSaleOffCodeV3";
        public const string GetSaleOffCodeV4 = "GetSaleOffCodeV4";
        public const string CheckSaleOffCodeV2 = "CheckSaleOffCodeV2";
        public const string CheckSaleOffCodeV3 = "CheckSaleOffCodeV3";

        public const string GetPromotionNews = "GetPromotionNews";

        public const string DriverFeedback = "DriverFeedback";
        public const string DriverFeedbackLater = "DriverFeedbackLater";
        public const string ExistsRating = "ExistsRating";

        public const string LikeDriver = "LikeDriver";

        public const string CancelScheduleBooking = "CancelScheduleBooking";

        /// <summary>
        /// The value spells HTTP in capitals while the field name uses Http, so a case-sensitive
        /// comparison against the field name would not match.
        /// </summary>
        public const string BookingViaHttp = "BookingViaHTTP";

        public const string UpdateDeviceToken = "UpdateDeviceToken";

        public const string CustomerNews = "CustomerNews";

        public const string PopupNews = "PopupNews";
        public const string PopupNewsV2 = "PopupNewsV2";

        public const string GetFixedRoute = "GetFixedRoute";
        public const string GetFixedTruck = "GetFixedTruck";
        /// <summary>
        /// The field name and its value differ: GetFixedContract yields "GetFixedCar".
        /// </summary>
        public const string GetFixedContract = "GetFixedCar";

        public const string GetFeedbackMenu = "GetFeedbackMenu";
        public const string GetHelper = "GetHelper";

        public const string CheckPriceAndSaleOffCode = "CheckPriceAndSaleOffCode";
        public const string CheckPriceAndSaleOffCodeV2 = "CheckPriceAndSaleOffCodeV2";
        public const string CheckPriceAndSaleOffCodeV3 = "CheckPriceAndSaleOffCodeV3";
        public const string CheckPriceAndSaleOffCodeV4 = "CheckPriceAndSaleOffCodeV4";

        public const string CheckPriceAndSaleOffCodeV5 = "CheckPriceAndSaleOffCodeV5";

        public const string AlertEmergency = "AlertEmergency";

        public const string CustGetCardDetail = "CustGetCardDetail";

        public const string BookingSchedule = "BookingSchedule";

        public const string BookingScheduleCancel = "BookingScheduleCancel";

        public const string CustGetRewardDetail = "CustGetRewardDetail";

        public const string ExchangePointToMoney = "ExchangePointToMoney";

        public const string ExchangeGetPointInfo = "ExchangeGetPointInfo";

        public const string CheckSaleCodeInDashboard = "CheckSaleCodeInDashboard";

        public const string CustCardCharge = "CustCardCharge";

        public const string CustChangeAddress = "CustChangeAddress";

        public const string LogSyncError = "LogSyncError";

        public const string UpsertCustAddress = "UpsertCustAddress";

        public const string GetAllVehicleOnline = "GetAllVehicleOnline";
    }
}
