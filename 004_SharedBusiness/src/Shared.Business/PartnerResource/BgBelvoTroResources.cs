using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Connect;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class BgBelvoTroResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // With no option passed, a new PartnerResourceOption is created, so the assignments
            // below always have a non-null target.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.SystemType = Connect.Constant.SystemType.BelvoTro;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Hương Giang");
            ResValue.Add("LogFolder", "BG_BelvoTro");

            // Both colors are parsed from hex RGB strings: Primary is a strong red and Second is
            // almost black.
            ResValue.Add("Primary", Color.FromHex("#d92024"));
            ResValue.Add("Second", Color.FromHex("#0c0202" ));

            ResValue.Add("FlagBorder", Color.White);
            // Position takes latitude first, then longitude; it is stored under DefaultLocation
            // next to the matching DefaultAddress text.
            ResValue.Add("DefaultLocation", new Position(21.276416883697370, 106.19274248913722));
            ResValue.Add("DefaultAddress", "1 Sample Street, Phường Ngô Quyền, Bắc Giang, Vietnam");
           
            // Compared with the AlteTra logo, which is 60 by 60 with a transparent tint, this one
            // is 80 by 80 and tinted white.
            var imgLogo = new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Images.DashBoardLogo                
            };
            ResValue.Add("DashboardLogo", imgLogo);

            // This is a plain setting on ConfigParamStore rather than a ResValue entry. The same
            // number also appears inside the about text below, so change both together.
            ConfigParamStore.FeedbackHotline = "19000001";
            // The value is a resource name, not a color or path; among the partner classes shown,
            // only this one sets BgSignin.
            ResValue.Add("BgSignin", "login_bg");
        }

        private static void InitStringByLanguage()
        {
            // The three strings are passed in the order Vietnamese, English, Chinese, and the
            // result is stored under SloganName.
            ResValue.Add("SloganName", Strings.GetDefaultString("GỌI LÀ CÓ!",
                "CALL IS YES!",
                "电话是肯定的!" ));
            {
                // Each array holds the about paragraphs for one language, in the order Vietnamese,
                // English, Chinese. Literals joined with + form a single entry, so every array has
                // eleven entries and paragraphs line up by index across the languages.
                var about = Strings.GetStrings(new[] { "Thương hiệu Taxi Hương Giang 19000001 " +
                "chính thức ra mắt thị trường với tiêu chí \"NHANH-TIẾT KIỆM-CHUYÊN NGHIỆP\", " +
                "hướng đến mục tiêu trở thành hãng taxi uy tín, chất lượng và nhận được sự tin yêu hàng đầu của mọi khách hàng " +
                "trong và ngoài tỉnh Bắc Giang.",

               "Hương Giang tự hào là hãng taxi ở Bắc Giang có những ưu điểm vượt trội, mang tính cạnh tranh so với các hãng khác:",
               "+ Đội ngũ lái xe chuyên nghiệp, tận tình, giàu kinh nghiệp và được đào tạo bài bản.",
               "+ Trung tâm điều hành nhiệt tình, chu đáo, đáp ứng ưu cầu di chuyển 24/24.",
               "+ Ưu đãi hấp dẫn theo sát hành trình của mọi khách hàng.",
               "+ Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
               "APP chăm sóc khách hàng dễ sử dụng và đảm bảo cho quý khách hàng có thể:",
              "• Theo dõi xe đến đón, biển số xe, lộ trình xe và dự kiến giá cước chuyến đi",
              "• Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
              "• Đặt lịch trước với Taxi Hương Giang cho chuyến đi của bạn",
              "• Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc"}, new[] {
               "BelvoTro Taxi brand 19000001 officially launched to the market with the criterion of " +
               "\"FAST-SAVE-PROFESSIONAL\", " +
               "aiming to become a reputable, quality taxi company and receive the top trust of customers. all customers " +
               "inside and outside Bac Giang province.",
               "BelvoTro is proud to be a taxi company in Bac Giang with outstanding and competitive advantages compared to other firms:",
               "+ Professional, dedicated, experienced and well-trained team of drivers.",
               "+ The operation center is enthusiastic, attentive, meeting the needs of moving 24/24.",
                "+ Attractive offers that follow every customer's journey.",
              "+ High quality car - cheap price - professional service",
              "Customer care APP is easy to use and ensures that customers can:",
              ". Track incoming vehicles, license plates, vehicle routes and estimated trip fare",
              ". Easily interact with the switchboard for the best support",
              ". Book an appointment with Taxi BelvoTro for your trip",
              ". Save history for feedback or finding lost items"},
                  new[]{
               "出租车Taxi Huong Giang牌19000001正式上市，以“快速-节省-专业”为准则，立志成为一家有信誉、有品质的出租车公司，赢得客户的高度信赖. 北江省内外的所有客户.",
               "Taxi BelvoTro 很自豪能够成为北江的一家出租车公司，与其他公司相比，它具有突出的竞争优势：",
               "+ 专业、敬业、经验丰富且训练有素的司机团队.",
               "+ 运营中心热情、周到，满足24/24搬家需求.",
                "+ 具有吸引力的优惠，可跟随每位客户的旅程.",
              "+ 优质汽车-便宜的价格-专业的服务",
              "客户关怀APP简单易用，确保客户可以：",
              ". 跟踪来往车辆、车牌、车辆路线和估计的行程费用",
              ". 轻松与总机交互以获得最佳支持",
              ". 为您的旅行预约 Taxi BelvoTro",
              ". 保存历史反馈或寻找丢失的物品"
                  });
                // The whole multi-paragraph result is stored under the single key AboutContentAll.
                ResValue.Add("AboutContentAll", about);
                // Header and footer use the same three-language call as the slogan, keeping the
                // Vietnamese, English, Chinese order.
                ResValue.Add("AboutSubHeader", Strings.GetDefaultString("Taxi Hương Giang xin kính gửi lời chào và lời chúc sức khỏe đến quý khách hàng!",
                    "Taxi BelvoTro would like to send greetings and best wishes to customers!",
                    "Taxi BelvoTro 向客户致以问候和良好的祝愿!"));
                ResValue.Add("AboutSubFooter", Strings.GetDefaultString(" Chúng tôi rất mong nhận được phản hồi của quý khách để nâng cao chất lượng dịch vụ.",
                    "We look forward to receiving your feedback to improve the quality of our services.",
                    "我们期待收到您的反馈，以提高我们的服务质量."));
            }
        }
    }
}
