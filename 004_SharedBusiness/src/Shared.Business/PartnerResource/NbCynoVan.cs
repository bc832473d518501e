/*
 * Registers one partner's branding. Init replaces a null option with a new one, attaches
 * InitStringByLanguage as its callback, then adds colours, a white flag border, location, address,
 * a sized dashboard logo and a booking-screen setting, and sets the hotline. The callback later
 * passes seven Vietnamese and seven English about-page lines to Strings.GetStrings and stores the
 * result under "AboutContentAll".
 */
using Shared.Connect.Constant;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Constant;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Syncfusion.XForms.Buttons;
using Shared.Business.Config;
using Syncfusion.XForms.TabView;
using Syncfusion.XForms.NavigationDrawer;

namespace Shared.Business.PartnerResource
{
    public static class NbCynoVanResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // Defaulting a null option lets the next line attach the callback without a null
            // check.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", $"Taxi Xuân Thành");
            ResValue.Add("LogFolder", $"NB_CynoVan");
            ResValue.Add("Primary", Color.FromHex("#1E90FF"));
            ResValue.Add("Second", Color.FromHex("#d71920"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.261771, 105.969633));
            ResValue.Add("DefaultAddress", $"Số 7 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            // The logo is 60 by 60 and uses a transparent tint, with its source taken from the
            // shared Images.DashBoardLogo.
            ResValue.Add("DashboardLogo", new ImageViewModel { WidthRequest = 60, HeightRequest = 60, TintColor = Color.Transparent, Source = Images.DashBoardLogo });
            // Only IsFastBookingAlertTimer is changed from the BookingFragmentConstant defaults,
            // and it is turned off for this partner.
            ResValue.Add("BookingFragmentConstant", new BookingFragmentConstant { IsFastBookingAlertTimer = false });
            ConfigParamStore.FeedbackHotline = "0200000009";
        }

        static void InitStringByLanguage()
        {
            // Arrays are positional: Vietnamese first, English second, and the third slot is
            // passed as null. The two given arrays each hold seven lines in matching order.
            var value = Core.Resources.Strings.GetStrings(
                    new string[] {
                        $"Xe Taxi Xuân Thành chính hãng",
                        $"Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                        $"Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                        $"Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                        $"Đặt lịch trước với Xuân Thành Taxi cho chuyến đi của bạn",
                        $"Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                        $"Lái xe phục vụ bằng cả niềm tin."
                    },
                    new string[] {
                        $"Genuine CynoVan Taxi",
                        $"High quality car - cheap price - professional service",
                        $"Track the vehicle to pick up, route and estimated trip fare",
                        $"Easily interact with the switchboard for the best support",
                        $"Book an appointment with CynoVan Taxi for your trip",
                        $"Save history for feedback or find lost items",
                        $"Drive with confidence."
                    },
                    null
                );
            ResValue.Add("AboutContentAll", value);
        }
    }
}
