using System;
using System.ComponentModel;

namespace Shared.Business.Resources
{
    public sealed class ConfigSystem
    {
        // API Provider test environment
        public const string TestAlteTraDomain = "test.server.example";
        public const int TestAlteTraTcpPort = 6302;
        public const int TestAlteTraHttpPort = 6308;

        /// <summary>
        /// Mở màn hình cửa hàng
        /// </summary>
        [Description("Mở ứng dụng")]
        public static string HomeStore => "{0}/Home/store";
        
        /// <summary>
        /// link chính sách bảo mật
        /// </summary>
        [Description("link chính sách bảo mật")]
        public static string TermOfUserUrl => "{0}/home/policy";
        
        /// <summary>
        /// Chi tiết khuyến mãi
        /// </summary>
        [Description("Chi tiết khuyến mãi")]
        public static string DetailPromotionUrl => "{0}/Promote/Detail?code={1}&{2}";
        
        /// <summary>
        /// Link hợp đồng điện tử
        /// </summary>
        [Description("Link hợp đồng điện tử")]
        public static string PassengerElectronicContactLink => "{0}/Driver/Contract?{1}&bookId={2}&Note={3}";
        
        /// <summary>
        /// Link hợp đồng sử dụng cho GalteTix
        /// </summary>
        [Description("Link hợp đồng sử dụng cho GalteTix")]
        public static string ElectronicContactNewLink => "{0}/Driver/ContractNew?{1}&bookId={2}&Note={3}";
        
        /// <summary>
        /// Link hợp đồng điện tử đơn hàng
        /// </summary>
        [Description("Link hợp đồng điện tử đơn hàng")]
        public static string DeliveryPaymentReceiptLink => "{0}/Driver/ContractOrder?{1}&bookId={2}&Note={3}";
        
        /// <summary>
        /// Thông tin giới thiệu công ty
        /// </summary>
        [Description("Thông tin giới thiệu công ty")]
        public static string CompanyInfo => "{0}/Home/AboutCompany?CurComp={1}";
        
        /// <summary>
        /// Đăng ký lái xe
        /// </summary>
        [Description("Đăng ký lái xe")]
        public static string JoinDriverAppUrl => "{0}/Home/JoinDriver";
        
        /// <summary>
        /// Danh mục khuyến mãi
        /// </summary>
        [Description("Danh mục khuyến mãi")]
        public static string AdvertisePromotionUrl => "{0}/km/km.htm";

        /// <summary>
        /// Đường dẫn icon trên bản đồ
        /// </summary>
        [Description("Đường dẫn icon trên bản đồ")]
        public static string IconOnMapUrl => "{0}/{1}.png";
        
        /// <summary>
        /// Đường dẫn để nạp tiền vào ví
        /// </summary>
        [Description("Đường dẫn để nạp tiền vào ví")]
        public static string WalletInfoUrl => "{0}/Home/Notifynotenoughmoney";
        
        /// <summary>
        /// Đường dẫn để nạp tiền vào cấu hình webpage
        /// </summary>
        [Description("Đường dẫn để nạp tiền vào cấu hình webpage")]
        public static string UrlCommonWebpage => "{0}/WebPage/Index?{1}";

        /// <summary>
        /// Đường dẫn để nạp tiền vào ví cho galtetix
        /// </summary>
        [Description("Đường dẫn để nạp tiền vào ví cho galtetix")]
        public static string RechargeInstructionsUrl => "{0}/card/RechargeInstructions?pb={1}";
        
        /// <summary>
        /// Giá trị Qrcode của thẻ
        /// </summary>
        [Description("Giá trị Qrcode của thẻ")]
        public static string CardQrcodeUrl => "{0}/card/info?serial={1}&IsRalririx=true&QrSource={2}";
        
        public static bool IsTestAlteTraDomain(string otherDomain)
        {
            return otherDomain == TestAlteTraDomain;
        }
    }
}
