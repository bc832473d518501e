/*
 * Sets up one taxi brand's app-wide resources. Init stores the partner option in SessionStore and
 * registers InitLanguage as its InitStringByLanguage callback. It then adds the brand name, log
 * folder, colours, default map point and address, and a dashboard logo view model to ResValue, and
 * sets the app theme in ConfigParamStore. InitLanguage adds Vietnamese/English strings through
 * GetAnyLanguageString. Init must run before any code reads these keys.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HpVelvoLorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The next line writes through SessionStore.Option, so this assignment has to come
            // first.
            SessionStore.Option = option;
            // Only the delegate is stored here; Init never calls InitLanguage, so the language
            // strings exist only once that callback is invoked.
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitLanguage;

            ResValue.Add(nameof(ResValue.AboutCopyright), "Taxi Én Vàng");
            ResValue.Add(nameof(ResValue.LogFolder), "HP_VelvoLor");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#F9c629"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#403000"));
            // Position takes latitude then longitude, so this is 20.845267 N, 106.707761 E, the
            // point paired with DefaultAddress below.
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.845267, 106.707761));
            ResValue.Add(nameof(ResValue.DefaultAddress), "Big C, Đằng Lâm, Hải Phòng");
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
            
            // This key is a literal string rather than a nameof of a ResValue member, so any
            // reader must spell "DashboardLogo" exactly the same.
            var key = "DashboardLogo";
            var imageViewModel = new ImageViewModel
            {
                WidthRequest = 50,
                HeightRequest = 50,
                TintColor = Color.Transparent,
                Source = Resources.Images.IcCallCompanyLogo,
            };
            ResValue.Add(key, imageViewModel);
            
            // Assigns a fresh AppThemeConfig object, replacing any earlier one outright.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig
            {
                Style = ThemeConfig.JalbeTorNewUi
            };
        }

        private static void InitLanguage()
        {
            // Vi and En each hold four paragraphs in the same order, so index 3 is the slogan in
            // both languages.
            ResValue.Add(
                nameof(ResValue.AboutContentAll),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string[]>
                {
                    Vi = new[]
                    {
                        "Taxi Én Vàng là một ứng dụng đặt xe thông minh dùng chung cho các hãng taxi nên đáp ứng được mọi nhu cầu đặt xe của khách hàng.",
                        "Taxi Én Vàng ra đời xuất phát từ đòi hỏi của thực tế nhằm kết nối cộng đồng với những tiện ích tối đa cho khách hàng, cho lái xe, cho người quản lý và cho cả các doanh nghiệp vận tải.",
                        "Đến với Taxi Én Vàng bạn sẽ trở thành người tiêu dùng thông thái, bạn sẽ chọn được hãng xe, loại xe theo ý muốn, biết trước lộ trình, tiết kiệm tối đa cho một dịch vụ hoàn hảo và chăm sóc khách hàng toàn diện.",
                        "Taxi Én Vàng: TRAO KẾT NỐI, TRỌN NIỀM TIN.",
                    },
                    En = new[]
                    {
                        "Taxi Én Vàng is a smart car booking application for taxi companies, so it can meet all customer demand.",
                        "Taxi Én Vàng comes from the demands of reality to connect the community with the maximum utility for customers, drivers, managers and for transport businesses.",
                        "Coming to Taxi Én Vàng, you will become a smart consumer, you will choose the car company, the type of car you want, know the route, save for a perfect service and comprehensive customer care.",
                        "Taxi Én Vàng: CONNECTION AND BELIEF.",
                    },
                })
            );
            
            ResValue.Add(
                nameof(ResValue.ReLoginFailOperatorCancelNotCarInfo),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>
                {
                    Vi = "Xin lỗi quý khách, hiện tại Taxi Én Vàng không còn xe nào phục vụ quý khách, Quý khách vui lòng đặt lại sau. Cám ơn quý khách",
                    En = "Sorry, Taxi Én Vàng currently has no vehicles to serve you, please reset later. Thank you!",
                })
            );
                    
            // Initializer order (En before Vi) has no effect; each property is set by name.
            ResValue.Add(
                nameof(ResValue.SelectVehicleTitle),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>
                {
                    En = "Cost for reference",
                    Vi = "Giá cước tham khảo",
                })
            );
        }
    }
}
