using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class VpSolviRexResources
    {
        /// <summary>
        /// The option is used as given, so a null argument makes the next line throw
        /// NullReferenceException; callers must pass an instance.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "@Taxi Ngọc Lan");
            ResValue.Add("LogFolder", "VP_SolviRex");
            ResValue.Add("Primary", Color.FromHex("#00a651"));
            ResValue.Add("Second", Color.FromHex("#f15a22"));
            // Latitude first, then longitude, kept at full double precision.
            ResValue.Add("DefaultLocation", new Position(21.254088749016514, 105.48576695345572));
            ResValue.Add("DefaultAddress", "Số 5 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            // Written through the Business.Config qualifier because that namespace is not imported
            // in this file.
            Business.Config.ConfigParamStore.FeedbackHotline = "02005550104";
        }

        static void InitStringByLanguage()
        {
            // Six Vietnamese lines, then six English lines in matching order; the first line of
            // each is the brand title.
            var AboutContentAll = Strings.GetStrings(new string[] { "Xe Taxi Ngọc Lan.", "Xe giá cước rẻ - chất lượng cao - phục vụ chuyên nghiệp", "Theo dõi xe đến đón, lộ trình và dự kiến giá cước chuyến đi", "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất", "Đặt lịch trước với Taxi Ngọc Lan cho chuyến đi của bạn", "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc" }, new string[] { "Taxi SolviRex.", "High quality car - cheap price - professional service", "Track the vehicle to pick up, route and trip cost estimates", "Easily interact with call center for best support", "Book in advance with Taxi SolviRex for your trip", "Save history for feedback or find lost items" });

            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
