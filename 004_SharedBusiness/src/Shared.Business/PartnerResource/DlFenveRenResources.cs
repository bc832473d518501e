/*
 * Configures a partner with branding, map defaults, three boolean flags, a dashboard theme and the
 * hotline. Init installs the option, defaulting when null, and attaches InitStringByLanguage
 * before adding the entries and replacing the app theme. The deferred callback adds the six-line
 * about text and also stores a BookTotalAmountMoney label in both languages.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class DlFenveRenResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Quyết Tiến Taxi");
            ResValue.Add("LogFolder", "DL_FenveRen");

            ResValue.Add("Primary", Color.FromHex("#669fcc"));
            ResValue.Add("Second", Color.FromHex("#ffcc3e"));

            ResValue.Add("DefaultLocation", new Position(12.690228, 108.057768));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Thành phố Buôn Ma Thuột, Đắk Lắk, Việt Nam");

            ResValue.Add("IsReactNativeVersion", true);

            // Both tint flags are stored as false for this partner, alongside the
            // IsReactNativeVersion flag set above.
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);

            // A fresh AppThemeConfig with the Dashboard style replaces whatever config object was
            // assigned before.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };

            ConfigParamStore.FeedbackHotline = "0900000008";
        }

        private static void InitStringByLanguage()
        {
            // The six entries are a description, a feature heading and four feature lines,
            // Vietnamese then English, matched by index.
            var strings = Strings.GetStrings(new[] { "Quyết Tiến Taxi là ứng dụng chính thức của công ty TNHH Du Lịch Taxi Quyết Tiến . Quyết Tiến Taxi đem lại sự thuận tiện cho việc đặt xe.", "Tính năng:", "Hỗ trợ KH đặt xe qua ứng dụng", "Cung cấp đầy đủ thông tin của xe và tài xế cùng với thông tin ước lượng thời gian xe sẽ đến đón. Khách hàng có thể gọi trực tiếp đến số điện thoại liên lạc của lái xe", "Cho phép khách hàng biết trước số tiền dự kiến của hành trình ngay trên ứng dụng", "Cho phép khách hàng xem lại lịch sử đặt xe và các thông tin liên quan." },
               new[] { "Quyết Tiến Taxi is the official application of Quyết Tiến Taxi Travel Co., Ltd. Quyết Tiến Taxi brings convenience for car booking.", "Feature:", "Support customers booking cars through the application", "Provide sufficient information of the vehicle and driver along with information about the estimated time the vehicle will arrive. Customers can call the driver's contact phone number directly", "Allow customers to know the expected amount of the journey right on the application", "Allow customers to review reservation history and related information" });
            ResValue.Add("AboutContentAll", strings);

            // Same AnyLanguage helper as the array cases, here with a single string per language
            // instead of an array.
            ResValue.Add("BookTotalAmountMoney", StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>{Vi = "Số tiền dự kiến", En = "Estimated amount"}));
        }
    }
}
