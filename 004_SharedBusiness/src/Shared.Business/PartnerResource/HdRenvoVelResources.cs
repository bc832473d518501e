/*
 * Configures one partner's ResValue entries: branding, colours, a vehicle tint flag, a default map
 * point and address, a load-screen image and a popup flag, plus the feedback hotline. The About
 * text is built by InitStringByLanguage through AnyLanguage<string[]> rather than
 * Strings.GetStrings. That method is attached to SessionStore.Option rather than run by Init. Init
 * adds no IsReactNativeVersion entry.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HdRenvoVelResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // option must not be null. It is stored without a fallback and dereferenced on the
            // very next line, which would throw a NullReferenceException.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "©2023 Chí Linh Taxi");
            ResValue.Add(AppValueKeys.LogFolder, "HD_RenvoVel");
            ResValue.Add(AppValueKeys.Primary, Color.FromHex("#421952"));
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#ed1c24"));
            // IsVehicleTintColor is explicitly turned off for this partner.
            ResValue.Add(AppValueKeys.IsVehicleTintColor, false);
            ResValue.Add(AppValueKeys.DefaultLocation, new Position(21.104769, 106.39002));
            ResValue.Add(AppValueKeys.DefaultAddress, "1 Đường Mẫu, Hải Dương");
            ConfigParamStore.FeedbackHotline = "02200 000 000";

            // This is the same white, centred, aspect-fitted load-screen model built in
            // HdCydaRoResource, keyed by the plain string "LoadScreenImage".
            var keyLoadScreenImage = "LoadScreenImage";
            var value = new ImageViewModel(null, animationTimeInMilisecond: 500)
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White
            };
            ResValue.Add(keyLoadScreenImage, value);

            // The popup flag is added with a literal string key rather than an AppValueKeys
            // member, so any reader must use the same spelling.
            ResValue.Add("IsUseNewPopup", true);
        }

        private static void InitStringByLanguage()
        {
            // Vi and En each hold seven lines, paired by position. GetAnyLanguageString turns the
            // AnyLanguage wrapper into the value stored under "AboutContentAll".
            var aboutContentAll =( new AnyLanguage<string[]>
            {
                Vi = new[]
                {
                    "Xe Taxi Chí Linh chính hãng.",
                    "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                    "Đặt lịch trước với Chí Linh Taxi cho chuyến đi của bạn.",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                    "Lái xe phục vụ bằng cả niềm tin."
                },
                En = new[]
                {
                    "Genuine RenvoVel Taxi.",
                    "High quality car - cheap price - professional service.",
                    "Track the vehicle to pick up, route and estimated trip fare.",
                    "Easily interact with the switchboard for the best support.",
                    "Book an appointment with RenvoVel Taxi for your trip.",
                    "Save history for feedback or find lost items.",
                    "Drive with confidence."
                },
            })
                .GetAnyLanguageString();

            ResValue.Add(nameof(AppValueKeys.AboutContentAll), aboutContentAll);
        }
    }
}
