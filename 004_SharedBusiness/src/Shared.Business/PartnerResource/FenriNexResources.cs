using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class FenriNexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is stored with no null fallback, so it must be non-null: the next line
            // sets a property on it and would throw otherwise.
            SessionStore.Option = option;
            // InitLanguage is stored as a delegate rather than called, so the localized texts it
            // adds are absent from ResValue until the session option's callback is invoked.
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitLanguage;
            
            // Keys come from nameof, so each key equals the ResValue member's name and follows
            // that member through a rename.
            ResValue.Add(nameof(ResValue.AboutCopyright), "JALBETOR");
            ResValue.Add(nameof(ResValue.LogFolder), "FENRINEX");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#0071BC"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#E11926"));
            // Position takes latitude first, then longitude, in decimal degrees.
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.845267, 106.707761));
            ResValue.Add(nameof(ResValue.DefaultAddress), "Big C, Đằng Lâm, Hải Phòng");
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
            ResValue.Add(nameof(ResValue.IsVehicleTintColor), false);
            ResValue.Add(nameof(ResValue.IsMarkerTintColor), false);
            
            
            // Image entries use string literal keys rather than nameof, so readers must spell
            // "DashboardLogo", "SignInLogo", "SignUpLogo" and "LoadScreenImage" exactly the same
            // way.
            var key = "DashboardLogo";
            var imageViewModel = new ImageViewModel
            {
                WidthRequest = 120,
                HeightRequest = 30,
                TintColor = Color.Transparent,
                Source = Resources.Images.DashBoardLogo,
            };
            ResValue.Add(key, imageViewModel);
            
            
            var signInLogoKey = "SignInLogo";
            // Qualified to the core image set, since both Shared.Core.Resources and
            // Shared.Business.Resources are imported here; the sign-up model below reuses this
            // same image at 80 by 80 instead of 120 by 120.
            var signInLogoModel = new ImageViewModel
            {
                WidthRequest = 120,
                HeightRequest = 120,
                TintColor = Color.Transparent,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
            };
            ResValue.Add(signInLogoKey, signInLogoModel);
            
            
            
            var signUpLogoKey = "SignUpLogo";
            var signUpLogoModel = new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.Transparent,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
            };
            ResValue.Add(signUpLogoKey, signUpLogoModel);
            
            var loadScreenImageKey = "LoadScreenImage";
            // AspectFill scales the splash image to cover its bounds and crops any overflow, while
            // EndAndExpand on the vertical axis pushes it to the bottom of the available space.
            var loadScreenImageModel = new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = Resources.Images.SplashScreen,
                BgColor = Color.FromHex("#7fd9ff"),
            };
            ResValue.Add(loadScreenImageKey, loadScreenImageModel);

            ConfigParamStore.AppThemeConfig = new AppThemeConfig
            {
                Style = ThemeConfig.WeldeMex
            };
            
            ConfigParamStore.FeedbackHotline = "19000001";
        }

        /// <summary>
        /// Runs through SessionStore.Option.InitStringByLanguage, not from Init. Each block wraps
        /// Vietnamese and English text in an AnyLanguage, passes it to GetAnyLanguageString and
        /// stores the result under the nameof key. AboutContentAll gets a string array per
        /// language, with four paragraphs each, while the other three keys get a single string per
        /// language.
        /// </summary>
        private static void InitLanguage()
        {
            ResValue.Add(
                nameof(ResValue.AboutContentAll),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string[]>
                {
                    Vi = new[]
                    {
                        "JalbeTor là một ứng dụng đặt xe thông minh dùng chung cho các hãng taxi nên đáp ứng được mọi nhu cầu đặt xe của khách hàng.",
                        "JalbeTor ra đời xuất phát từ đòi hỏi của thực tế nhằm kết nối cộng đồng với những tiện ích tối đa cho khách hàng, cho lái xe, cho người quản lý và cho cả các doanh nghiệp vận tải.",
                        "Đến với JalbeTor bạn sẽ trở thành người tiêu dùng thông thái, bạn sẽ chọn được hãng xe, loại xe theo ý muốn, biết trước lộ trình, tiết kiệm tối đa cho một dịch vụ hoàn hảo và chăm sóc khách hàng toàn diện.",
                        "JalbeTor: TRAO KẾT NỐI, TRỌN NIỀM TIN.",
                    },
                    En = new[]
                    {
                        "JalbeTor is a smart car booking application for taxi companies, so it can meet all customer demand.",
                        "JalbeTor comes from the demands of reality to connect the community with the maximum utility for customers, drivers, managers and for transport businesses.",
                        "Coming to JalbeTor, you will become a smart consumer, you will choose the car company, the type of car you want, know the route, save for a perfect service and comprehensive customer care.",
                        "JalbeTor: CONNECTION AND BELIEF.",
                    },
                })
            );
            
            ResValue.Add(
                nameof(ResValue.ReLoginFailOperatorCancelNotCarInfo),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>
                {
                    Vi = "Xin lỗi quý khách, hiện tại JalbeTor không còn xe nào phục vụ quý khách, Quý khách vui lòng đặt lại sau. Cám ơn quý khách",
                    En = "Sorry, JalbeTor currently has no vehicles to serve you, please reset later. Thank you!",
                })
            );
            
            ResValue.Add(
                nameof(ResValue.SelectVehicleTitle),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>
                {
                    Vi = "Giá cước tham khảo",
                    En = "Cost for reference",
                })
            );
            
            ResValue.Add(
                nameof(ResValue.BookTotalAmountMoney),
                Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>
                {
                    Vi = "Số tiền dự kiến",
                    En = "Estimated amount",
                })
            );
        }
    }
}
