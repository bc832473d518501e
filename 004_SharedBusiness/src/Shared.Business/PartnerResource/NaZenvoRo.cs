/*
 * Configures a taxi partner with brand colors, a default map position and address, and a dashboard
 * theme. Its feature flags enable the React Native variant and turn off vehicle and marker
 * tinting. Init also sets the feedback hotline. As in the other initializers, the localized about
 * text is produced later through the InitStringByLanguage delegate stored on the session option.
 */
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Constant;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class NaZenvoRoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is used exactly as passed, so a null argument makes the following
            // assignment throw.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("LogFolder", $"NA_ZenvoRo");
            ResValue.Add("Primary", Color.FromHex("#2954a3"));
            ResValue.Add("Second", Color.FromHex("#e61e25"));
            ResValue.Add("DefaultLocation", new Position(18.706733, 105.677341));
            ResValue.Add("DefaultAddress", $"Số 4 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);
            // The whole theme config object is replaced, not edited, with one that selects the
            // dashboard style.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };
            ConfigParamStore.FeedbackHotline = "0300000005";
        }

        /// <summary>
        /// This method is public here, so it can be called directly as well as through the stored
        /// delegate.
        /// </summary>
        public static void InitStringByLanguage()
        {
            // Only the Vietnamese and English arrays are set, four items each, and the Chinese
            // member stays unset. What a Chinese-language user sees therefore depends on how
            // GetAnyLanguageString handles a missing language.
            var value = new AnyLanguage<string[]> {
                Vi = new string[] {
                    "Sông Lam Taxi là một ứng dụng đặt xe thông minh cho các công ty taxi, đáp ứng tất cả các nhu cầu đặt xe của bạn.",
                    "Sông Lam Taxi là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Nghệ An.",
                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
                    "Sông Lam Taxi luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
                },
                En = new string[] { "ZenvoRo Taxi is a smart car booking app for taxi companies, so you can meet all your car booking needs.", "Born from the demand of reality to connect the community with the maximum utility for customers, for drivers, for managers and for transport businesses.", "With ZenvoRo Taxi you will become a smart consumer, you will choose the car company, the type of car you want, know the route, save the maximum for a perfect service and comprehensive customer care.", "ZenvoRo Taxi: EXTRACT CONNECTION, BELIEVE." }
            };
            // GetAnyLanguageString picks one language's array, and that array becomes the about
            // list.
            var list = value.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", list);
        }
    }
}
