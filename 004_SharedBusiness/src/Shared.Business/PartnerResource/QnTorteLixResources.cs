/*
 * Adds one partner's branding to ResValue and writes theme and hotline settings to
 * ConfigParamStore. Init keeps the caller's option in SessionStore and sets InitStringByLanguage
 * as its string hook. That hook builds the bilingual about text later, when the option's holder
 * runs it, not during Init. It also turns off tinting for vehicle and map marker icons.
 */
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Language;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class QnTorteLixResources
    {
        /// <summary>
        /// Option must not be null, because the next line dereferences it and this overload has no
        /// fallback to a new PartnerResourceOption.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Phú Bình");
            ResValue.Add("LogFolder", "QN_TorteLix");
            ResValue.Add("Primary", Color.FromHex("#0f8e49"));
            ResValue.Add("Second", Color.FromHex("#c81e26"));
            ResValue.Add("DefaultLocation", new Position(21.0364841, 106.771991));
            ResValue.Add("DefaultAddress", "1 Đường Mẫu, Uông Bí, Quảng Ninh, Việt Nam");
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);
            // Picks the Dashboard theme style. ConfigParamStore is static state, so this affects
            // every reader of the config, not only ResValue lookups.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig()
            {
                Style = ThemeConfig.Dashboard,
            };
            ConfigParamStore.FeedbackHotline = "0200000002";
        }

        /// <summary>
        /// The Vietnamese and English versions each have five lines. The first line is a heading
        /// sentence and the other four are dash-prefixed bullet points.
        /// </summary>
        private static void InitStringByLanguage()
        {
            var pAboutContentAll = new AnyLanguage<string[]>
            {
                Vi = new string[] { "Taxi Phú Bình là ứng dụng đặt xe taxi chuyên nghiệp:",
                                  "- Đặt xe nhanh chóng chỉ bằng 2 lần chạm",
                                  "- Không cần chọn điểm đến",
                                  "- Lượng xe bao phủ rộng khắp các tỉnh thành",
                                  "- Lái xe taxi chính thống, chuyên nghiệp" },
                En = new string[] { "TorteLix Taxi is a professional taxi booking application:",
                                  "- Book your car quickly with just 2 touches",
                                  "- No need to choose a destination",
                                  "- The number of vehicles covered throughout the provinces",
                                  "- Orthodox and professional taxi drivers"},
            };
            // Turns the two-language pair into one value through StringResourceUtils and stores it
            // under AboutContentAll, the key every partner class here uses for its about text.
            var ptAboutContentAll = StringResourceUtils.GetAnyLanguageString(pAboutContentAll);
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
