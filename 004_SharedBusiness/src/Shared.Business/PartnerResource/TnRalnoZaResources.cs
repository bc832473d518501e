using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class TnRalnoZaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // There is no null fallback here: a null option makes the next line throw
            // NullReferenceException, so callers must pass an instance.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Thái Nguyên");
            ResValue.Add("LogFolder", "TN_RalnoZa");
            ResValue.Add("Primary", Color.FromHex("#01921b"));
            ResValue.Add("Second", Color.FromHex("#d42233"));
            ResValue.Add("DefaultLocation", new Position(21.446750, 105.860860));
            ResValue.Add("DefaultAddress", "Số 2 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ResValue.Add("IsReactNativeVersion", true);
            // The hotline is stored as a plain digit string without spaces.
            ConfigParamStore.FeedbackHotline = "02005550102";
        }

        static void InitStringByLanguage()
        {
            // Each line keeps its two leading spaces as part of the stored text. Vi and En hold
            // five matching lines in the same order.
            var AboutContentAll = new Core.Language.AnyLanguage<string[]>()
            {
                Vi = new string[] {
                   "  Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                   "  Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                   "  Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                   "  Đặt lịch trước với Thái Nguyên Taxi cho chuyến đi của bạn.",
                   "  Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
                },
                En = new string[] {
                    "  High quality car - cheap price - professional service.",
                   "  Track Vehicles to pick up, route and expected trip rates.",
                   "  Easily interact with switchboard for best support.",
                   "  Schedule ahead with Thái Nguyên Taxi for your trip.",
                   "  Save history to respond or find lost items."
                }
            }.GetAnyLanguageString();

            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
