/*
 * Adds one partner's branding to ResValue, hides the dashboard logo and sets up a loading screen
 * image. It also writes the feedback hotline to ConfigParamStore. Init keeps the caller's option
 * in SessionStore and installs InitStringByLanguage as its hook, so the about text is built when
 * that hook runs. Tinting is turned off for both vehicle and marker icons. The about text has
 * three paragraphs per language, wrapped in AnyLanguage and reduced through StringResourceUtils.
 */
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Language;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerResource
{
    public static class VeldaTixQuangNinhResources
    {
        /// <summary>
        /// Option must not be null, because its InitStringByLanguage property is assigned on the
        /// next line without a fallback.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "©2021 Taxi QN Sao");
            ResValue.Add("LogFolder", "QN_EvvaTo");
            ResValue.Add("Primary", Color.FromHex("#034ea2"));
            ResValue.Add("Second", Color.FromHex("#ec2127"));
            ResValue.Add("DefaultLocation", new Position(20.961895, 107.081282));
            ResValue.Add("DefaultAddress", "2 Đường Mẫu, Thành phố Hạ Long, Quảng Ninh, Việt Nam");
            ResValue.Add("IsReactNativeVersion", true);

            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);

            // The DashboardLogo entry only sets IsVisible to false, which hides the logo. Size,
            // tint and source are left at their defaults.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                IsVisible = false,
            });
            // The loading screen image fills its area, is centered on both axes, and shows the
            // about logo on a white background.
            ResValue.Add("LoadScreenImage", new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White,
            });
            // Stores this partner's hotline in the static ConfigParamStore.
            ConfigParamStore.FeedbackHotline = "0200000003";
        }

        private static void InitStringByLanguage()
        {
            // Each language has three paragraphs in the same order: a company introduction, what
            // the app does, and a closing sentence.
            var pAboutContentAll = new AnyLanguage<string[]>
            {
                Vi = new string[] { "Là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển hành khách bằng Taxi, QN Sao cung cấp dịch vụ đặt xe chất lượng cao với số lượng xe hơn 1000 xe, phủ kín khắp các thành phố, thị xã và các huyện của tỉnh Quảng Ninh. Với giá cước cạnh tranh trên thị trường, phong cách phục vụ chuyên nghiệp nhất nhằm đáp ứng thỏa mãn mọi nhu cầu cao nhất của quý khách hàng.",
                                    "Taxi QN Sao là ứng dụng đặt xe trực tuyến giúp cho quý khách trực tiếp theo dõi xe đến đón, hành trình di chuyển, giá cước dự kiến, dễ dàng tương tác với tổng đài trong trường hợp cần hỗ trợ và giải đáp.",
                                    "Taxi QN Sao rất sẵn sàng được đồng hành và phục vụ quý khách trên mọi nẻo đường." },
                En = new string[] { "Precursor was the leading transportation company in field passenger transport by taxi, Taxi QN Sao supply the high quality vehicle reservation service with the dominant number of almost 3000 vehicles at all 12 districts in Hanoi, with competent charge and the most professional services to response and satisfy the customer highest requirement.",
                                  "Taxi QN Sao is the booking online app help customer to monitor your vehicle, itinerary and estimating your charge; sasily converse to the office for the best support and clear up queries; supply the full and perfect services with reservation.",
                                  "Taxi QN Sao is always ready to be your partner and serving you on all the pathway." },
            };
            // Turns the language pair into one value with StringResourceUtils and stores it under
            // AboutContentAll, the same key used by the other partner classes.
            var ptAboutContentAll = StringResourceUtils.GetAnyLanguageString(pAboutContentAll);
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
