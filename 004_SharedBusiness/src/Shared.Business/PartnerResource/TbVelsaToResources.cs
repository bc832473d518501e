/*
 * Adds one partner's branding to ResValue, sets up the dashboard logo, and writes the feedback
 * hotline to ConfigParamStore. Init keeps the caller's option in SessionStore and installs
 * InitStringByLanguage as its hook. That hook builds eight-line Vietnamese and English about texts
 * when the option's holder runs it. ConfigParamStore.FeedbackHotline is assigned twice in Init, so
 * the value that stays is the one from the final statement.
 */
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Language;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class TbVelsaToResources
    {
        /// <summary>
        /// Option must not be null, because the next line sets a property on it straight away.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi 17 Plus");
            ResValue.Add("LogFolder", "TB_VelsaTo");
            ResValue.Add("Primary", Color.FromHex("#d71921"));
            ResValue.Add("Second", Color.FromHex("#0e2f44"));
            ResValue.Add("DefaultLocation", new Position(20.446691, 106.329496));
            ResValue.Add("DefaultAddress", "Số 4 Đường Mẫu, TP. Thái Bình");
            // This value only lasts until the end of Init, where a second assignment replaces it.
            ConfigParamStore.FeedbackHotline = "0200000005";

            // The dashboard logo is an 80 by 80 image tinted white. Images is fully qualified
            // because both Shared.Core.Resources and Shared.Business.Resources are imported, and
            // an unqualified Images could resolve to either one.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Shared.Business.Resources.Images.DashBoardLogo,
            });
            // As the last write in Init, this is the hotline that stays in ConfigParamStore.
            ConfigParamStore.FeedbackHotline = "1900000000";
        }

        private static void InitStringByLanguage()
        {
            // The Vietnamese and English arrays each have eight lines in the same order, so line n
            // of one language matches line n of the other. The fourth line in both includes a
            // phone number for booking without the app.
            var pAboutContentAll = new AnyLanguage<string[]>
            {
                Vi = new string[] { "Taxi 17 Plus chủ yếu là xe gia đình, đa dạng loại xe.",
                                    "Xe giá cước rẻ - chất lượng cao - phục vụ chuyên nghiệp",
                                    "Đặt lịch trước với Taxi 17 Plus cho chuyến đi của bạn và biết trước số tiền thanh toán",
                                    "Quý khách chưa cài phần mềm vẫn đặt được xe, xin gọi 0200000005 để được nhân viên hỗ trợ đặt xe và cài đặt phần mềm",                                    
                                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                                    "Được hưởng các chương trình khuyến mãi của Taxi 17 Plus",
                                    "Mọi người có thể tăng thêm thu nhập bằng cách gia nhập xe vào chúng tôi để kinh doanh Taxi 17 Plus ngoài giờ làm việc"},
                En = new string[] { "Taxi 17 Plus are mainly family cars, diverse vehicles.",
                                  "Low cost car - high quality - professional service",
                                  "Schedule a ride with Technology Car in advance for your trip and know the amount in advance",
                                  "If you have not installed the software, you can still book a car, please call 0200000005 for assistance with booking and installing software",
                                  "Track Pick-up, route, and trip price estimates",
                                  "Save history for feedback or find lost items",
                                  "Enjoy promotions of Technology Car Cooperative",
                                  "People can increase their income by joining vehicles in our cooperative to operate Taxi 17 Plus outside of business hours"},
            };
            // Turns the language pair into one value with StringResourceUtils and stores it under
            // AboutContentAll.
            var ptAboutContentAll = StringResourceUtils.GetAnyLanguageString(pAboutContentAll);
            ResValue.Add("AboutContentAll", ptAboutContentAll);
        }
    }
}
