/*
 * Sets up one partner's branding. The option is stored as the session option without a fallback,
 * and the About text builder is hooked onto it. ResValue receives two colours, a promotion-detail
 * background, a default position and address, and two flags. ConfigParamStore receives the
 * Dashboard theme style and the feedback hotline. The About text is built only when the stored
 * callback runs.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.Resources;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HtNorbeViaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // No default is substituted here, so a null option makes the assignment on the
            // following line throw.
            SessionStore.Option = option;

            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(ResValue.AboutCopyright), "Công Nghệ Việt");
            ResValue.Add(nameof(ResValue.LogFolder), "HT_NorbeVia");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#1E7C52")); // Màu xanh lá cây
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#db281a"));
            // Reads Colors.Primary at the moment this line runs, which is after ResValue's Primary
            // entry has been added two lines above.
            ResValue.Add(nameof(ResValue.BgLogoPromotionDetail), Colors.Primary);
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(18.3412442, 105.8743718));
            ResValue.Add(nameof(ResValue.DefaultAddress), "Vincom Plaza Hà Tĩnh");
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
            // The theme goes to ConfigParamStore rather than ResValue, so it is read from a
            // different static store than the branding values around it.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig
            {
                Style = ThemeConfig.Dashboard
            };
            
            ConfigParamStore.FeedbackHotline = "19000002"; 
            
            ResValue.Add(nameof(ResValue.IsMarkerTintColor), false);
        }
        
        private static void InitStringByLanguage()
        {
            // The Vi and En arrays each hold eight lines in matching order, and
            // GetAnyLanguageString receives both; its result is stored under AboutContentAll. A
            // support phone number is written into the text itself, so changing the
            // FeedbackHotline value in Init does not update these lines.
            var aboutContentAll = Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vi = new string[]
                {
                    "Xe Công Nghệ chủ yếu là xe gia đình, đa dạng loại xe.",
                    "Xe giá cước rẻ - chất lượng cao - phục vụ chuyên nghiệp",
                    "Đặt lịch trước với Xe Công Nghệ cho chuyến đi của bạn và biết trước số tiền thanh toán",
                    "Quý khách chưa cài phần mềm vẫn đặt được xe, xin gọi 19000003 để được nhân viên hỗ trợ đặt xe và cài đặt phần mềm",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                    "Được hưởng các chương trình khuyến mãi của HTX Xe Công Nghệ",
                    "Mọi người có thể tăng thêm thu nhập bằng cách gia nhập xe vào HTX chúng tôi để kinh doanh Xe Công Nghệ ngoài giờ làm việc"
                },
                En = new string[]
                {
                    "Technology vehicles are mainly family cars, diverse vehicles.",
                    "Low cost car - high quality - professional service",
                    "Schedule a ride with Technology Car in advance for your trip and know the amount in advance",
                    "If you have not installed the software, you can still book a car, please call 19000003 for assistance with booking and installing software",
                    "Track Pick-up, route, and trip price estimates",
                    "Save history for feedback or find lost items",
                    "Enjoy promotions of Technology Car Cooperative",
                    "People can increase their income by joining vehicles in our cooperative to operate Technology Vehicles outside of business hours"
                }
            });
            ResValue.Add(nameof(ResValue.AboutContentAll), aboutContentAll);
        }
    }
}
