using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.Resources;
using static Shared.Core.Resources.Strings;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HyG9SolnoRexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(ResValue.AboutCopyright), "Taxi DRAVOMEX");
            ResValue.Add(nameof(ResValue.LogFolder), "HY_G9");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#00B0ED"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#EA2D2E"));
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.853045, 106.016997));
            ResValue.Add(nameof(ResValue.DefaultAddress), "Dân Tiến, Khoái Châu, Hung Yen, Vietnam");
            ResValue.Add(nameof(ResValue.IsVehicleTintColor), false);
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
            ResValue.Add(nameof(ResValue.IsMarkerTintColor), false);
            // Business.Config resolves from the enclosing Shared namespace to
            // Shared.Business.Config. The hotline is a string, so its embedded spaces are kept
            // exactly as written.
            Business.Config.ConfigParamStore.FeedbackHotline = "02000 000 002";
        }
        
        private static void InitStringByLanguage()
        {
            // GetStrings takes five Vietnamese lines, then five English lines in the same order,
            // so each index pairs a sentence with its translation.
            var aboutContentAll = GetStrings(new string[]
            {
                "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                "Đặt lịch trước với chúng tôi cho chuyến đi của bạn hoàn hảo hơn.",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
                
            }, new string[]
            {
                "High Quality Vehicle - Low Charge - Professional Service.",
                "Follow your vehicle, itinerary and estimating charge.",
                "Easily converse to the office for the best support.",
                "Reservation for the perfect trip.",
                "Store your trip history for your feedback or seeking lost stuff."
            });
                    
            ResValue.Add(nameof(ResValue.AboutContentAll), aboutContentAll);
        }
    }
}
