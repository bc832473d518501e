/*
 * Sets up one partner. Init requires a non-null option, because a null option throws when the
 * callback is attached. It adds colours, location, address, an 80 by 80 white-tinted dashboard
 * logo and two flags, and sets the hotline. The callback supplies only Vietnamese about-page lines
 * to Strings.GetStrings, with both other language slots null.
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
    public static class NdMelbeVoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is stored as given, with no default, so the next line dereferences
            // whatever the caller passed.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", $"Hoàng Sa Taxi");
            ResValue.Add("LogFolder", $"ND_MelbeVo");
            ResValue.Add("Primary", Color.FromHex("#551f22"));
            ResValue.Add("Second", Color.FromHex("#e5b402"));
            ResValue.Add("DefaultLocation", new Position(20.436026, 106.158454));
            ResValue.Add("DefaultAddress", $"Số 8 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            // A white tint is applied to the logo here, where the other partners that set a logo
            // use a transparent tint.
            ResValue.Add("DashboardLogo", new ImageViewModel { WidthRequest = 80, HeightRequest = 80, TintColor = Color.White, Source = Images.DashBoardLogo });
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsReactNativeVersion", true);
            ConfigParamStore.FeedbackHotline = "0200000010";
        }

        static void InitStringByLanguage()
        {
            // Only the first, Vietnamese, array is supplied. Both later slots are null, so these
            // five lines are the only about-page content for this partner.
            var standards = Core.Resources.Strings.GetStrings(
                    new string[] {
                        $"Hoàng Sa - Trường Sa App là ứng dụng đặt xe Taxi trực tuyến của hãng HOÀNG SA - TRƯỜNG SA TAXI.",
                        $"Chỉ cần một vài thao tác đơn giản khách hàng đã gọi được một chiếc Taxi và có thể trực tiếp theo dõi quá trình di chuyển của chiếc TAXI đến đón bạn.",
                        $"Taxi Hoàng Sa luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quý khách.",
                        $"HOÀNG SA - TRƯỜNG SA TAXI là đơn vị có nhiều năm kinh nghiệm trong lĩnh vực vận tải hành khách bằng TAXI với hơn 500 xe đội ngũ lái xe được đào tạo bài bản chuyên nghiệp cam kết sẽ mang đến cho quý khách hàng dịch vụ hoàn hảo tiện ích nhanh chóng an toàn với giá cước cạnh tranh.",
                        $"HOÀNG SA - TRƯỜNG SA TAXI hân hạnh phục vụ quý khách."
                    },
                    null,
                    null
                );
            ResValue.Add("AboutContentAll", standards);
        }
    }
}
