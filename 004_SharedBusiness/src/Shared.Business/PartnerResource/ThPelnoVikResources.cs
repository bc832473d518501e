/*
 * Adds one partner's branding to ResValue, including two image view models for the dashboard logo
 * and the loading screen. Init falls back to a new PartnerResourceOption when none is passed,
 * stores it in SessionStore and installs InitStringByLanguage as its hook. The hook adds
 * seven-line Vietnamese and English about text when it runs. The loading screen background uses
 * the same hex value as Primary, so the two should be changed together.
 */
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class ThPelnoVikResources
    {
        /// <summary>
        /// Option defaults to null and the ?? gives a fresh PartnerResourceOption, so setting the
        /// hook never dereferences null.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi PelnoVik");
            ResValue.Add("LogFolder", "TH_PelnoVik");
            ResValue.Add("Primary", Color.FromHex("#01a3db"));
            ResValue.Add("Second", Color.FromHex("#d42732"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(19.785255887467383, 105.81840906893089));
            ResValue.Add("DefaultAddress", "5 Đường Mẫu, Thành Phố Thanh Hoá");

            // The dashboard logo is 80 by 80 and tinted white. Images is qualified with its
            // namespace because Shared.Core.Resources and Shared.Business.Resources are both
            // imported, and the unqualified name would be ambiguous.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Shared.Business.Resources.Images.DashBoardLogo,
            });
            // The loading screen image fills its area and is centered on both axes. It uses the
            // about logo from Shared.Core.Resources on a background that repeats the Primary color
            // hex.
            ResValue.Add("LoadScreenImage", new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
                BgColor = Color.FromHex("#01a3db")
            });
            // Stores this partner's hotline in the static ConfigParamStore.
            ConfigParamStore.FeedbackHotline = "0900000007";
        }

        private static void InitStringByLanguage()
        {
            // GetStrings takes the Vietnamese lines first and the English lines second, seven
            // lines each and in matching order. The result is stored without a StringResourceUtils
            // step.
            var ptAboutContentAll = Strings.GetStrings
                (
                    new string[]
                    {
                        "Xe Taxi PelnoVik chính hãng.",
                        "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                        "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                        "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                        "Đặt lịch trước với PelnoVik Taxi cho chuyến đi của bạn.",
                        "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                        "Lái xe bằng cả niềm tin"
                    },
                    new string[]
                    {
                        "Genuine PelnoVik Taxi.",
                        "High quality car - cheap price - professional service",
                        "Track the vehicle to pick up, route and estimated trip fare.",
                        "Easily interact with the switchboard for the best support.",
                        "Book an appointment with PelnoVik Taxi for your trip.",
                        "Save history for feedback or find lost items.",
                        "Drive with confidence"
                    }
                );
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
