/*
 * Adds one partner's branding to ResValue and changes the caller's session option with layout
 * switches. Init sets IsRight2Left and IsBookingRectangle on the given option and installs
 * InitStringByLanguage as its hook. It then adds colors, a separate booking button color, a
 * default map position and address, flags and a small dashboard logo. When the hook runs, it adds
 * the about text and two bilingual button labels.
 */
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class TnLorviTraResources
    {
        /// <summary>
        /// Option must not be null, because the lines after this write three of its properties with
        /// no fallback.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // These switches are set on the caller's own option object, not on a copy, so the
            // caller sees them after Init returns.
            SessionStore.Option.IsRight2Left = true;
            SessionStore.Option.IsBookingRectangle = true;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Bình An");
            ResValue.Add("LogFolder", "TN_LorviTra");
            ResValue.Add("Primary", Color.FromHex("#0bb49c"));
            ResValue.Add("Second", Color.FromHex("#ec041b"));
            // The booking button uses the same hex value as Second, so changing one does not
            // change the other.
            ResValue.Add("BookingButton", Color.FromHex("#ec041b"));
            ResValue.Add("DefaultLocation", new Position(21.589882, 105.830655));
            ResValue.Add("DefaultAddress", "Đường Hoàng Văn Thụ, Phan Đình Phùng, Thành phố Thái Nguyên, Thái Nguyên, Việt Nam");
            ResValue.Add("IsReactNativeVersion", true);

            ResValue.Add("IsMarkerTintColor", false);

            // The logo is 45 by 45 with a transparent tint, where other partners use an 80 by 80
            // logo tinted white.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                WidthRequest = 45,
                HeightRequest = 45,
                TintColor = Color.Transparent,
                Source = Shared.Business.Resources.Images.DashBoardLogo,
            });

            // Stores this partner's hotline in the static ConfigParamStore.
            ConfigParamStore.FeedbackHotline = "0200000008";
        }

        private static void InitStringByLanguage()
        {
            // Vietnamese comes first and English second. The first Vietnamese entry line holds two
            // comma-separated strings, so the Vietnamese array has three items and the English
            // array has four. The [AppName] token is passed to GetStrings as plain text.
            var ptAboutContentAll = Strings.GetStrings
                (
                    new string[]
                    {
                        "[AppName] là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách hàng bằng taxi tại Thái Nguyên",                        "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm",
                        "[AppName] luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quý khách.",
                    },
                    new string[]
                    {
                        "[AppName] is a smart car reservation application shared by taxi companies that should meet all customers' booking needs.",
                        "[AppName] was born from the demands of reality in order to connect the community with maximum utilities for customers, drivers, managers and transportation enterprises.",
                        "Coming to [AppName] you will become a wise consumer, you will choose the car company, the type of car you want, know the route in advance, maximum savings for a perfect service and comprehensive customer care. .",
                        "[AppName]: CONNECTING, CONFIDENTIAL."
                    }
                );
            ResValue.Add("AboutContentAll", ptAboutContentAll);
            // GetDefaultString takes one Vietnamese and one English label, in that order, for a
            // single button text. This one is stored under BookTaxiBtn.
            ResValue.Add("BookTaxiBtn", Strings.GetDefaultString("Đặt xe ngay", "Book now"));
            // The destination button label shows in both languages that choosing an end point is
            // optional.
            ResValue.Add("BookSelectedAddressToBtn", Strings.GetDefaultString("Chọn điểm đến (không bắt buộc)", "Set end point (not required)"));
        }
    }
}
