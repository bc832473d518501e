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

namespace Shared.Business.PartnerResource {
    public static class LcEldaDorResources {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option) {
            // The option is not defaulted here, unlike the sibling partners that accept null, so a
            // null option throws on the next line when the callback is assigned.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", $"@2021 Xe Lào Cai");
            ResValue.Add("LogFolder", $"LC_EldaDor");
            ResValue.Add("Primary", Color.FromHex("#198a42"));
            ResValue.Add("Second", Color.FromHex("#e31f2e"));
            // Position takes latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(22.485794, 103.9750814));
            ResValue.Add("DefaultAddress", $"Số 1 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);

            // An ImageViewModel that only sets IsVisible to false, so the dashboard shows no logo
            // for this partner.
            ResValue.Add("DashboardLogo", new ImageViewModel { IsVisible = false });
            ResValue.Add("IsImageNavigationDrawer", true);
            ConfigParamStore.FeedbackHotline = "0900000001";
        }

        static void InitStringByLanguage() {
            // Each language holds four paragraphs in the same order. The "[AppName]" token is kept
            // literally in the text.
            var value = new AnyLanguage<string[]> {
                Vi = new string[] { "[AppName] là một ứng dụng đặt xe thông minh dùng chung cho các hãng taxi nên đáp ứng được mọi nhu cầu đặt xe của khách hàng.",
                    "[AppName] ra đời xuất phát từ đòi hỏi của thực tế nhằm kết nối cộng đồng với những tiện ích tối đa cho khách hàng, cho lái xe, cho người quản lý và cho cả các doanh nghiệp vận tải.",
                    "Đến với [AppName] bạn sẽ trở thành người tiêu dùng thông thái, bạn sẽ chọn được hãng xe, loại xe theo ý muốn, biết trước lộ trình, tiết kiệm tối đa cho một dịch vụ hoàn hảo và chăm sóc khách hàng toàn diện.",
                    "[AppName]: TRAO KẾT NỐI, TRỌN NIỀM TIN."},
                En = new string[] { "[AppName] is a shared smart car booking app for taxi companies that should meet all customer booking needs.", "[AppName] was born from the need of reality to connect the community with the maximum utilities for customers, drivers, managers and transport businesses.", "Coming to [AppName] you will become a wise consumer, you will choose the car company, the type of car you want, know the route in advance, maximize savings for a perfect service and comprehensive customer care.", "[AppName]: CONNECTIVITY, BELIEVE IN" },
            };
            var list = value.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", list);
        }
    }
}
