/*
 * Configures one partner. Init stores the option as the session option and hooks
 * InitStringByLanguage onto it. It adds log folder, colours, a white load-screen colour, a default
 * position and address, a hidden dashboard logo and two flags, then sets the feedback hotline.
 * AboutCopyright is not set in Init but inside the callback, together with the About text, so both
 * appear only after that callback has been invoked.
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
    public static class HyG8Resources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Stored without a null fallback, so the next line requires a non-null option.
            SessionStore.Option = option;
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(ResValue.LogFolder), "HY_G8");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#3e3c82"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#e8362e"));
            ResValue.Add(nameof(ResValue.LoadScreen), Color.White);
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.853045, 106.016997));
            ResValue.Add(nameof(ResValue.DefaultAddress), "Dân Tiến, Khoái Châu, Hưng Yên, Vietnam");

            // A const literal key; only IsVisible is set on the model, so the DashboardLogo entry
            // exists but marks the logo as hidden.
            const string dashboardDrawerLogoKey = "DashboardLogo";
            var dashboardDrawerLogoImageModel = new ImageViewModel
            {
                IsVisible = false
            };
            ResValue.Add(dashboardDrawerLogoKey, dashboardDrawerLogoImageModel);
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
            ResValue.Add(nameof(ResValue.IsMarkerTintColor), false);
            ConfigParamStore.FeedbackHotline = "02000000001";
        }

        private static void InitStringByLanguage()
        {
            ResValue.Add(
                nameof(ResValue.AboutCopyright),
                "Thiết kế bởi Taxi JALBEVIO"
            );
                    
            // The Vietnamese array has three entries and the English array two. The first
            // Vietnamese line is an apology containing an [AppName] token, and the remaining two
            // correspond to the English ones. [AppName] is left as literal text in this file.
            var aboutContentAll = Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vi = new[]
                {
                    "Xin lỗi quý khách, các hãng [AppName] không còn xe nào phục vụ quý khách. Quý khách vui lòng đặt lại các hãng khác trong Taxi JALBEVIO.",
                    "Taxi JALBEVIO là Ứng dụng chính thức của công ty JALBEVIO, giúp cho người dùng có thêm kênh lựa chọn đặt xe thông qua smartphone. Đặt xe nhanh chóng. Cung cấp đầy đủ thông tin xe và lái xe.",
                    "Cho phép khách hàng theo dõi số tiền cước của chuyến đi ngay trên ứng dụng. Xem lịch sử đặt xe và các thông tin liên quan."
                },
                En = new[]
                {
                    "JALBEVIO Taxi is the official application of JALBEVIO company, making it possible for users to have more options for booking a car via smartphone. Quick car booking. Provides complete vehicle information and driving.",
                    "Allow customers to track the amount of the trip right on the application. View the booking history and related information."
                }
            });
            ResValue.Add(nameof(ResValue.AboutContentAll), aboutContentAll);
        }
    }
}
