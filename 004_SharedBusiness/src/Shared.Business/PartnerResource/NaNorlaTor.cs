/*
 * Configures a partner whose texts describe searching for goods and ordering them for home
 * delivery. Init stores the session option and adds the brand colors, the cart button and badge
 * backgrounds, the default map position and address, a dashboard logo and a feature flag. It also
 * sets the feedback hotline. Localized strings are deferred to InitStringByLanguage, which Init
 * hands to the session option as a delegate. That method fills the about list and several
 * two-language texts, including ones with a format placeholder.
 */
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Constant;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Syncfusion.XForms.Buttons;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class NaNorlaTorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Unlike the initializer that defaults a missing option, this one takes the argument
            // as is. A null option makes the next line throw a NullReferenceException, so callers
            // must pass an instance.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", $"NorlaTor");
            ResValue.Add("LogFolder", $"NA_NorlaTor");
            // The colors are kept in locals so the cart button and badge reuse the exact brand
            // values: the button takes the secondary color and the badge the primary.
            var primaryColor = Color.FromHex("#32bcad");
            var secondColor = Color.FromHex("#d71920");
            ResValue.Add("Primary", primaryColor);
            ResValue.Add("Second", secondColor);
            ResValue.Add("ShoppingCardButtonBg", secondColor);
            ResValue.Add("ShoppingCardBadgeBg", primaryColor);

            ResValue.Add("DefaultLocation", new Position(18.69038270232606, 105.67904476069792));
            ResValue.Add("DefaultAddress", $"Số 3 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            // The logo is fixed at 80 by 80 and tinted white.
            ResValue.Add("DashboardLogo", new ImageViewModel { WidthRequest = 80, HeightRequest = 80, TintColor = Color.White, Source = Images.DashBoardLogo });
            // This partner records the flag as false, while the ZenvoRo initializer sets it to
            // true.
            ResValue.Add("IsReactNativeVersion", false);
            ConfigParamStore.FeedbackHotline = "0300000004";
        }

        static void InitStringByLanguage()
        {
            // The Vietnamese and English arrays are matched item by item, three each, and the
            // third language slot is null.
            var standands = Core.Resources.Strings.GetStrings(
                new string[] {
                    $"Tìm kiếm hàng: Tìm kiếm các mặt hàng như thực phẩm, đồ da dụng hoặc các nhu yếu phẩm thiết yếu trên các gian hàng có sẵn của NorlaTor",
                    $"Đặt hàng nhanh chóng: Giao hàng tận nơi nhanh chóng chưa đến 30 phút. Thanh toán linh hoạt qua thẻ tín dụng, vì điện tử hoặc tiền mặt",
                    $"Tích điểm, nhận quà: Khách hàng tích điểm thông qua các đơn đặt hàng thành công. Nhận các chương trình khuyến mãi, ưu đãi thường xuyên."
                },
                new string[] {
                    $"Search for goods: Search for items such as food, leather goods or essentials on available stores of NorlaTor",
                    $"Fast ordering: Fast delivery in less than 30 minutes. Flexible payment via credit card, for electronic or cash.",
                    $"Accumulate points, receive gifts: Customers accumulate points through successful orders. Receive regular promotions and incentives"
                },
                null);
            ResValue.Add("AboutContentAll",standands);
            ResValue.Add("AboutSubHeader", Core.Resources.Strings.GetDefaultString(
                $"NorlaTor là ứng dụng giúp khách hàng tìm kiếm và đặt hàng ngay tại nhà. Khám phá NorlaTor để biết nó có thể giúp bạn được những gì?",
                $"NorlaTor is an application that helps customers search and order at home. Explore NorlaTor to see what it can do for you?"));
            // The interpolation {"{0}"} inserts the literal text {0}, so the stored string keeps a
            // format placeholder. For example, "Driver {0} is far..." stays as written, and a
            // later formatting step must supply the driver value.
            ResValue.Add("BookMeetCarConfirm", Core.Resources.Strings.GetDefaultString(
                $"Lái xe {"{0}"} đang ở xa vị trí của bạn. Nếu lái xe đã đến, bạn vui lòng kiểm tra xem có đúng xe không?",
                $"Driver {"{0}"} is far from your location. If the driver has arrived, would you please check if the correct vehicle is available?"));

            // This is the same text as BookMeetCarConfirm, kept under its own key so either can
            // change without touching the other.
            ResValue.Add("BookMeetCarConfirmOrder", Core.Resources.Strings.GetDefaultString(
                $"Lái xe {"{0}"} đang ở xa vị trí của bạn. Nếu lái xe đã đến, bạn vui lòng kiểm tra xem có đúng xe không?",
                $"Driver {"{0}"} is far from your location. If the driver has arrived, would you please check if the correct vehicle is available?"));

            ResValue.Add("SloganName", Core.Resources.Strings.GetDefaultString(
                $"",
                $""));

            // GetDefaultString takes Vietnamese first and English second, the same order as the
            // arrays above.
            ResValue.Add("ConfirmOrderRecvDriverNoteHolder", Core.Resources.Strings.GetDefaultString(
                $"Địa chỉ chi tiết người gửi hàng",
                $"Shipper detail address")
            );
        }
    }
}
