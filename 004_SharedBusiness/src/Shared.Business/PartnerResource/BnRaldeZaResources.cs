/*
 * Configures a partner that supplies text in five languages. Init installs the option, defaulting
 * when null, hooks the language callback and sets the hotline. It then adds colors, a booking
 * background, a fast-booking color, map defaults and image view models for the dashboard logo and
 * the splash screen. The class is declared without static, unlike its siblings, but its members
 * are static and used the same way. Its callback, run later through the option, builds
 * AboutContentAll from five parallel arrays via Strings.GetDefaultString and adds an OfApplication
 * suffix built the same way.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public class BnRaldeZaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ConfigParamStore.FeedbackHotline = "0222.0000002";

            ResValue.Add("AboutCopyright", "©2024 A Taxi");
            ResValue.Add("LogFolder", "BN_RaldeZa_Customer");

            ResValue.Add("Primary", Color.FromHex("#354da1"));
            ResValue.Add("Second", Color.FromHex("#eb1c23"));
            ResValue.Add("BookingFragmentBackground", Color.FromHex("#6bcadc"));
            ResValue.Add("BookFast", Color.Red);

            ResValue.Add("DefaultLocation", new Position(21.179966543139685, 106.07628502883541));
            ResValue.Add("DefaultAddress", "A Taxi");

            const string dashboardLogo = "DashboardLogo";
            // Logo sized 80 by 80 with a transparent TintColor, aligned to the start of the
            // vertical space it expands into.
            var dashboardLogoImage = new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.Transparent,
                Source = Resources.Images.LogoAbout,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            ResValue.Add(dashboardLogo, dashboardLogoImage);

            const string loadScreenImage = "LoadScreenImage";
            // The splash expands to fill horizontally, sits at the end of its vertical space and
            // crops via AspectFill; its background is taken from Colors.Primary rather than a
            // literal color.
            var loadScreenImageValue = new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = Resources.Images.SplashScreen,
                BgColor = Colors.Primary
            };
            ResValue.Add(loadScreenImage, loadScreenImageValue);

            ResValue.Add("IsVehicleTintColor", false);
        }

        private static void InitStringByLanguage()
        {
            // Five arrays of seven lines each, ordered Vietnamese, English, Chinese, Japanese,
            // Korean. The entry at index i must mean the same in all five, so lines are added or
            // removed in every array together.
            var strings = Strings.GetDefaultString(
                new[] { "Xe A Taxi chính hãng", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp", "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi", "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất", "Đặt lịch trước với A Taxi cho chuyến đi của bạn", "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc", "Lái xe phục vụ bằng cả niềm tin." }
                , new[] { "Official A Taxi", "High quality car - cheap price - professional service", "Track the vehicle to pick up, route and estimated trip fare", "Easily interact with the switchboard for the best support", "Book an appointment with A Taxi for your trip", "Save history for feedback or find lost items", "Drive with confidence." }
                , new[] { "官方ATaxi", "高品质车辆-低廉价格-专业服务", "跟踪车辆接送情况、路线和预计行程费用", "轻松与总机互动，获得最佳支持", "预约出租车，开启你的旅程", "保存历史记录以获取反馈或查找丢失的物品", "自信驾驶" }
                , new[] { "公式ATaxi", "高品質の車 - 安い価格 - プロフェッショナルなサービス", "ピックアップする車両、ルート、推定乗車料金を追跡します", "交換台と簡単にやり取りして最高のサポートを受けることができます", "旅行のためにA Taxiを予約する", "フィードバックや紛失したアイテムの検索のために履歴を保存します", "自信を持って運転" }
                , new[] { "공식 RaldeZa", "고품질 자동차 - 저렴한 가격 - 전문적인 서비스", "픽업할 차량, 경로 및 예상 여행 요금을 추적하세요", "최상의 지원을 위해 스위치보드와 쉽게 상호 작용하세요", "A 택시로 여행을 예약하세요", "피드백을 위해 기록을 저장하거나 분실된 항목을 찾으세요", "자신감을 가지고 운전하세요" });
            ResValue.Add("AboutContentAll", strings);

            // Same five-array ordering for one string per language; each value starts with a space
            // to separate it from text placed before it.
            ResValue.Add("OfApplication",
                Strings.GetDefaultString(" của ứng dụng RaldeZa", " of RaldeZa application", " RaldeZa 应用程序", " ATaxiアプリケーションの", " c"));
        }
    }
}
