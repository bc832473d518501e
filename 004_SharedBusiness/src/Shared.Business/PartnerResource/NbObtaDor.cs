/*
 * Registers one partner's branding the same way as the other partner initialisers. Init replaces a
 * null option, attaches the language callback, adds colours, a white flag border, location,
 * address and a 60 by 60 transparent-tinted dashboard logo, and sets the hotline. When invoked,
 * the callback passes seven matching Vietnamese and English lines, with the third slot null, to
 * Strings.GetStrings and stores the result under "AboutContentAll".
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
    public static class NbObtaDorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // Falling back to a new option keeps the callback assignment below from failing on
            // null input.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", $"Taxi ObtaDor");
            ResValue.Add("LogFolder", $"NB_ObtaDor");
            ResValue.Add("Primary", Color.FromHex("#330d6d"));
            ResValue.Add("Second", Color.FromHex("#f38001"));
            ResValue.Add("FlagBorder", Color.White);
            // Latitude then longitude, kept at full double precision.
            ResValue.Add("DefaultLocation", new Position(20.264240984829595, 105.97820522088175));
            ResValue.Add("DefaultAddress", $"Số 6 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            ResValue.Add("DashboardLogo", new ImageViewModel { WidthRequest = 60, HeightRequest = 60, TintColor = Color.Transparent, Source = Images.DashBoardLogo });
            // The same hotline number also appears inside the about-page text below. Changing the
            // number means editing both places.
            ConfigParamStore.FeedbackHotline = "19000007";
        }

        static void InitStringByLanguage()
        {
            // The last line of each array repeats the hotline plus a second number, identically in
            // both languages.
            var value = Core.Resources.Strings.GetStrings(
                    new string[] {
                        $"Taxi ObtaDor 19000007 Taxi chất lượng cao - giá cước rẻ - phục vụ chu đáo, chuyên nghiệp.",
                        $"Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                        $"Dễ dàng tương tác với tổng đài 19000007 để được hỗ trợ tốt nhất.",
                        $"Đặt lịch trước với Taxi ObtaDor 19000007 cho chuyến đi của bạn.",
                        $"Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                        $"Lái xe bằng cả niềm tin.",
                        $"Hotline: 19000007 - 02000.00.00.08"
                    },
                    new string[] {
                        $"ObtaDor Taxi 19000007 High quality taxi - cheap fare - attentive, professional service.",
                        $"Track the vehicle to pick up, route and estimated trip fare",
                        $"Easily interact with the hotline 19000007 for the best support.",
                        $"Book an appointment with ObtaDor Taxi 19000007 for your trip.",
                        $"Save history for feedback or find lost items.",
                        $"Drive with confidence.",
                        $"Hotline: 19000007 - 02000.00.00.08"
                    },
                    null
                );
            ResValue.Add("AboutContentAll", value);
        }
    }
}
