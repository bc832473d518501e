using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Language;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class ThCybeVioResources
    {
        /// <summary>
        /// Option must not be null, because the next line assigns its InitStringByLanguage property
        /// with no fallback.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Bắc Trung Nam Taxi");
            ResValue.Add("LogFolder", "TH_CybeVio");
            ResValue.Add("Primary", Color.FromHex("#00529C"));
            ResValue.Add("Second", Color.FromHex("#F1BE09"));
            ResValue.Add("DefaultLocation", new Position(19.807697, 105.776752));
            ResValue.Add("DefaultAddress", "Đại lộ Lê Lợi, Thành phố Thanh Hóa");
            ResValue.Add("IsReactNativeVersion", true);
            // Selects the Dashboard theme style. This static ConfigParamStore setting is shared by
            // every part of the app that reads the theme config.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig()
            {
                Style = ThemeConfig.Dashboard,
            };
            // Sets the hotline stored in ConfigParamStore for feedback.
            ConfigParamStore.FeedbackHotline = "0300000006";
        }

        private static void InitStringByLanguage()
        {
            // Each language has three entries: a long introduction, a company description and a
            // closing line. The first Vietnamese and English entries are built from several
            // literals joined with +, which the compiler merges into one string, so each array
            // still has three items.
            var pAboutContentAll = new AnyLanguage<string[]>
            {
                Vi = new string[] { "Taxi Bắc Trung Nam là ứng dụng đặt taxi trực tuyến, " +
                                    "chỉ cần một vài thao tác đơn giản để gọi một chiếc Taxi " +
                                    "và có thể trực tiếp theo dõi quá trình chiếc taxi đến đón " +
                                    "bạn trên màn hình ứng dụng. Phần mềm sử dụng trên hệ điều " +
                                    "hành IOS và Android được phát triển bởi BắcTrungNam Thanh Hóa.",
                                  "Taxi Bắc Trung Nam là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển khách bằng Taxi tại Thanh Hóa với đội ngũ lái xe được đào tạo bài bản, chuyên nghiệp. Taxi Bắc Trung Nam cam kết sẽ mang đến cho Quý khách hàng những dịch vụ hoàn hảo: tiện ích, nhanh chóng, an toàn với giá cước cạnh tranh.",
                                  "Taxi Bắc Trung Nam hân hạnh được phục vụ Quý khách!"},
                En = new string[] { "CybeVio Taxi is an online taxi booking application, " +
                                    "it only takes a few simple steps to order a Taxi and can " +
                                    "directly track the process of the taxi coming to pick you " +
                                    "up on the application screen. Software used on IOS and " +
                                    "Android operating systems developed by CybeVio Thanh Hoa.",
                                  "CybeVio Taxi is a leading transport company in the field of passenger transportation by Taxi in Thanh Hoa with a team of well-trained and professional drivers. CybeVio Taxi is committed to providing customers with perfect services: convenient, fast, safe with competitive rates.",
                                  "CybeVio Taxi is pleased to serve you!"},
            };
            // Turns the Vietnamese and English pair into one value through StringResourceUtils and
            // stores it under AboutContentAll.
            var ptAboutContentAll = StringResourceUtils.GetAnyLanguageString(pAboutContentAll);
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
