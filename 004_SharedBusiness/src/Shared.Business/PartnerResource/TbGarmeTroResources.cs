/*
 * Adds one partner's branding to ResValue and links a bilingual about-text builder to the session
 * option. Init falls back to a new PartnerResourceOption when the caller passes none. It then
 * installs InitStringByLanguage as the option's hook and adds colors, a default map position and
 * address, the IsReactNativeVersion flag, and a switch that turns off marker tinting. The about
 * text is only built when the hook runs, not during Init.
 */
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;

namespace Shared.Business.PartnerResource
{
    public static class TbGarmeTroResources
    {
        /// <summary>
        /// Option defaults to null. The ?? below then creates a fresh PartnerResourceOption, so
        /// setting the hook never dereferences null.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Phiệt Học");
            ResValue.Add("LogFolder", "TB_GarmeTro");
            ResValue.Add("Primary", Color.FromHex("#4fae5a"));
            ResValue.Add("Second", Color.FromHex("#ed2a3a"));
            ResValue.Add("DefaultLocation", new Position(20.454412, 106.330598));
            ResValue.Add("DefaultAddress", "3 Đường Mẫu, T.p Thái Bình");
            ResValue.Add("IsReactNativeVersion", true);

            ResValue.Add("IsMarkerTintColor", false);
        }

        private static void InitStringByLanguage()
        {
            // Strings.GetStrings is given the Vietnamese lines first and the English lines second,
            // six lines each and in matching order. Its result is stored directly, with no
            // AnyLanguage wrapper or StringResourceUtils step.
            var ptAboutContentAll = Strings.GetStrings
                (
                    new string[]
                    {
                        "Xe Taxi Phiệt Học chính hãng.",
                        "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                        "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                        "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                        "Đặt lịch trước với Taxi Phiệt Học cho chuyến đi của bạn.",
                        "Lái xe bằng cả niềm tin."
                    },
                    new string[]
                    {
                        "Genuine taxi.",
                        "High quality car - cheap price - professional service.",
                        "Track Vehicles to pick up, route and expected trip rates.",
                        "Easily interact with switchboard for best support.",
                        "Schedule ahead with Taxi Phiệt Học for your trip.",
                        "Drive with faith."
                    }
                );
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
