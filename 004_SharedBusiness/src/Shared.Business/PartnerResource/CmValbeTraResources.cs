/*
 * Configures a partner's branding, map defaults, flags, dashboard theme and hotline, and registers
 * InitLanguage as the deferred callback that adds AboutContentAll. Unlike most sibling files, Init
 * stores the option exactly as given, with no default fallback.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class CmValbeTraResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option must be non-null, because the next line sets the callback on
            // SessionStore.Option and would throw NullReferenceException on null.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitLanguage;

            ResValue.Add("AboutCopyright", "Đất Mũi");
            ResValue.Add("LogFolder", "CM_ValbeTra");

            ResValue.Add("Primary", Color.FromHex("#1284c1"));
            ResValue.Add("Second", Color.FromHex("#d72727"));

            ResValue.Add("DefaultLocation", new Position(9.17464, 105.179954));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Thành phố Cà Mau, Cà Mau, Việt Nam");

            ResValue.Add("IsReactNativeVersion", true);

            // Assigns a new AppThemeConfig with the Dashboard style, so any other settings on a
            // previously assigned config are not carried over.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };

            ConfigParamStore.FeedbackHotline = "02900000005";

            ResValue.Add("IsMarkerTintColor", false);
        }

        private static void InitLanguage()
        {
            const string key = "AboutContentAll";
            string[] value;

            // Six Vietnamese and six English lines pair up by index; each entry starts with a
            // space that stays part of the stored text.
            var anyLanguageText = new AnyLanguage<string[]>
            {
                Vi = new[]{" XE MỚI - GIÁ RẺ",
                    " AN TOÀN – CHẤT LƯỢNG – MỌI LÚC – MỌI NƠI",
                    " Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    " Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                    " Đặt lịch trước với Đất Mũi Taxi cho chuyến đi của bạn",
                    " Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc"},
                En = new[]{" NEW CAR - CHEAP PRICE",
                    " SAFETY - QUALITY - EVERY TIME - EVERYWHERE",
                    " Track Vehicles to pick up, route and expected trip rates",
                    " Easily interact with switchboard for best support",
                    " Advance booking with ValbeTra Taxi for your trip",
                    " Save history to respond or find lost items"
                }
            };

            value = StringResourceUtils.GetAnyLanguageString(anyLanguageText);

            ResValue.Add(key, value);
        }
    }
}
