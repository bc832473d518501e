using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class TnBrineMexResources
    { 
        /// <summary>
        /// The resources parameter is not read; every value goes through ResValue, SessionStore or
        /// ConfigParamStore.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // A null option is replaced by a new PartnerResourceOption, so the callback assignment
            // on the next line never dereferences null.
            SessionStore.Option = option ?? new PartnerResourceOption();
            // The method is stored as a delegate rather than called here, so the localized entries
            // are added when whoever holds SessionStore.Option runs the callback, not during Init.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Thái An Bình");
            ResValue.Add("LogFolder", "TN_BrineMex");
            ResValue.Add("Primary", Color.FromHex("#008AC5"));
            ResValue.Add("Second", Color.FromHex("#ec041b"));
            // Position takes latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(21.589882, 105.830655));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Phường Mẫu, Thành phố Mẫu, Việt Nam");
            ResValue.Add("IsReactNativeVersion", true);
            // These two flags are stored as false for this partner, unlike the React Native flag
            // above.
            ResValue.Add("IsMarkerTintColor", false);
            ResValue.Add("IsAutoPopThankPopup", false);
            // The hotline goes to ConfigParamStore rather than ResValue. The same number is also
            // typed into the second line of BookDoneInfoSuccessful below, so a change has to be
            // made in both places.
            ConfigParamStore.FeedbackHotline = "0200 555 01 01";
        }

        static void InitStringByLanguage()
        {
            // Vi holds the Vietnamese paragraphs and En the English ones, line for line in the
            // same order. GetAnyLanguageString turns the pair into the value stored under
            // AboutContentAll.
            var AboutContentAll = new Core.Language.AnyLanguage<string[]>()
            {
                Vi = new string[] {
                    "Với mong muốn mang đến cho Quý khách hàng trải nghiệm tuyệt vời nhất ngay từ việc đặt xe, đáp ứng nhu cầu đi lại của khách hàng ở Thái Nguyên và các vùng phụ cận.",
                    "Công ty Cổ phần Vận tải Mẫu - Hãng TAXI THÁI AN BÌNH hân hạnh giới thiệu TAXI THÁI AN BÌNH APP giúp Quý khách hàng đặt xe nhanh chóng, tiện lợi chỉ bằng nút bấm 'ĐẶT XE' trên điện thoại di động.",
                    "Các tính năng chính:",
                    "+ Giám sát trực tuyến phương tiện vận tải, biết được vị trí, vận tốc, trạng thái tắ/mở máy, đóng/mở cửa.",
                    "+ Xem lại lộ trình của xe với đầy đủ thông tin trạng thái hoạt động.",
                    "+ Xem các báo cáo cần thiết để quản lý phương tiện như: báo cáo tổng hợp, báo cáo dừng đỗ, báo cáo cuốc xe....",
                    "+ Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                    "+ Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
                },
                En = new string[] {
                    "With the desire to bring customers the best experience right from booking a car, to meet the travel needs of customers in RalnoZa and surrounding areas.",
                    "Sample Transport Joint Stock Company - TAXI BRINEMEX is pleased to introduce TAXI BRINEMEX APP to help customers book a car quickly and conveniently with just the button 'BOOKING' on the phone mobile.",
                    "Main function:",
                    "+ Online monitoring of means of transport, knowing position, speed, switching on / opening status, opening / closing the door.",
                    "+ Review the vehicle's route with full operation status information.",
                    "+ View reports needed to manage vehicles such as general reports, parking stop reports, ride-hailing reports ...",
                    "+ Easily interact with the switchboard for the best support.",
                    "+ Save history for feedback or find lost items."
                }
            }.GetAnyLanguageString();

            ResValue.Add("AboutContentAll", AboutContentAll);

            // Same Vi/En pattern with three lines each; the middle line repeats the feedback
            // hotline set in Init.
            var BookDoneInfoSuccessful = new Core.Language.AnyLanguage<string[]>()
            {
                Vi = new string[] {
                     "Cảm ơn Quý khách đã tin tưởng và sử dụng dịch vụ của TAXI THÁI AN BÌNH. Rất mong sẽ được phục vụ Quý khách trong những chuyến đi sau.",
                     "Tổng đài gọi xe: 0200 555 01 01",
                     "TAXI THÁI AN BÌNH - AN BÌNH THEO HÀNH TRÌNH CỦA BẠN"
                },
                En = new string[]{
                     "Thank you for using the service of TAXI BRINEMEX. We hope to serve you in the following trips.",
                     "Call center: 0200 555 01 01",
                     "TAXI BRINEMEX - SECURITY FOLLOWING YOUR JOURNEY"
                }
            }.GetAnyLanguageString();

            ResValue.Add("BookDoneInfoSuccessful", BookDoneInfoSuccessful);
        }
    }
}
