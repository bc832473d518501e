/*
 * Adds one partner's branding to ResValue and installs InitStringByLanguage as the session
 * option's hook. When that hook runs, it stores five-line Vietnamese and English about text under
 * AboutContentAll.
 */
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;

namespace Shared.Business.PartnerResource
{
    public static class TnPriveTecResources
    {
        /// <summary>
        /// Option has no default value, so callers must pass an argument, but passing null is
        /// handled by the ?? below.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Hà Lan");
            ResValue.Add("LogFolder", "TN_PriveTec");
            ResValue.Add("Primary", Color.FromHex("#FFA200"));
            ResValue.Add("Second", Color.FromHex("#FF8000"));
            // The default map position and address are the same as TnLorviTraResources, so both
            // partners open the map on the same spot.
            ResValue.Add("DefaultLocation", new Position(21.589882, 105.830655));
            ResValue.Add("DefaultAddress", "Đường Hoàng Văn Thụ, Phan Đình Phùng, Thành phố Thái Nguyên, Thái Nguyên, Việt Nam");
            ResValue.Add("IsMarkerTintColor", false);
        }

        private static void InitStringByLanguage()
        {
            // GetStrings takes the Vietnamese lines first and the English lines second, five each
            // and in matching order.
            var ptAboutContentAll = Strings.GetStrings
                (
                    new string[]
                    {
                        "Dịch vụ Tận Tình - Văn Minh, xe sạch sẽ thơm tho như xe gia đình, nhanh nhất",
                        "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                        "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                        "Đặt lịch trước với Taxi privetec cho chuyến đi của bạn",
                        "Lưu lại lịch sử để được tích điểm, hưởng khuyến mại, phản hồi hoặc tìm đồ thất lạc"
                    },
                    new string[]
                    {
                        "Dedicated service - civilized, clean and fragrant car like family car, fastest",
                        "Track the arrival of the car, the route and the estimated trip fare",
                        "Easily interact with the switchboard for the best support",
                        "Book a schedule in advance with Taxi privetec for your trip",
                        "Save your history to earn points, enjoy promotions, respond or find lost items"
                    }
                );
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
