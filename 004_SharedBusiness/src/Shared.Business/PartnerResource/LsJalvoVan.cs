/*
 * Registers one partner's branding as keyed entries through ResValue.Add: brand colors, default
 * map position and address, splash image, feature flags and a booking option. It also sets the
 * feedback hotline in the config store. Localized text is not built here. Init stores
 * InitStringByLanguage on the session option, so the language-dependent strings are produced
 * whenever that delegate is invoked. Init must therefore run before anything invokes the option's
 * delegate or reads these keys.
 */
using Shared.Connect.Constant;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Constant;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public class LsJalvoVanResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is replaced by a default instance, so this initializer, unlike the
            // other two, can be called with no argument. The assignment must come before the next
            // line, which writes into that object.
            Storage.SessionStore.Option = option ?? new PartnerResourceOption();
            Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            // The hotline is set on the config store rather than added as a resource entry.
            ConfigParamStore.FeedbackHotline = "02000.000.002";

            ResValue.Add("AboutCopyright", $"©2024 Đồng Đội Taxi");
            ResValue.Add("LogFolder", $"LS_JalvoVan");
            ResValue.Add("Primary", Color.FromHex("#9ACD32"));
            ResValue.Add("Second", Color.FromHex("#D42234"));
            // Latitude comes first, then longitude, the order the map library's Position
            // constructor takes.
            ResValue.Add("DefaultLocation", new Position(21.879830, 106.752240));
            ResValue.Add("DefaultAddress", $"Số 2 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            // The splash image is fitted without cropping, pushed to the bottom of its layout,
            // stretched across its width and shown on a white background.
            ResValue.Add("LoadScreenImage", new ImageViewModel
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = Images.SplashScreen,
                BgColor = Color.White,
            });
            ResValue.Add("IsVehicleTintColor", false);
            // A fresh BookingFragmentConstant is registered with only NewRatingPage switched on
            // for this partner.
            ResValue.Add("BookingFragmentConstant", new BookingFragmentConstant { NewRatingPage = true });
        }

        static void InitStringByLanguage()
        {
            // The first array is Vietnamese and the second English, paired by position. Both need
            // the same count, seven here, in the same order, and editing one item means editing
            // its counterpart. The third language slot is passed as null. Each item wraps its
            // heading in bold tags.
            var standardConts = Strings.GetStrings(
                new string[] {
                    "<b>Theo Dõi Lộ Trình:</b> Theo dõi trực quan hành trình trên ứng dụng.",
                    "<b>Minh Bạch Giá Cước:</b> Biết trước mức giá chuyến đi.",
                    "<b>Chất Lượng Cao, Giá Cả Hợp Lý:</b> Đội ngũ tài xế chuyên nghiệp và xe sạch sẽ, thoáng mát. Giá cước cạnh tranh, không lo về chi phí cho chuyến đi ngắn.",
                    "<b>Dễ Dàng Tương Tác:</b> Giao diện thân thiện, đặt xe chỉ với vài cú nhấp.",
                    "<b>Lưu Lại Lịch Sử Di Chuyển:</b> Tra cứu lịch sử chuyến đi dễ dàng.",
                    "<b>Tìm Đồ Thất Lạc:</b> Hỗ trợ nhanh chóng tìm đồ để quên trên xe.",
                    "<b>Hỗ Trợ 24/7 Khi Có Sự Cố.</b>"
                },
                new string[] {
                    "<b>Route Tracking</b>: Visually track your journey on the app.",
                    "<b>Fee Transparency:</b> Know the trip price in advance.",
                    "<b>High Quality, Reasonable Price:</b> Professional driver team and clean, airy vehicle. Competitive fares, don't worry about costs for short trips.",
                    "<b>Easy Interaction:</b> Friendly interface, booking a car with just a few clicks.",
                    "<b>Save Travel History:</b> Look up trip history easily.",
                    "<b>Finding Lost Items:</b> Helps quickly find items left in the car.",
                    "<b>24/7 Support When There Are Problems.</b>"
                },
                null);

            ResValue.Add("AboutContentAll", standardConts);
            // The per-language object form carries Chinese text as well as Vietnamese and English,
            // and GetAnyLanguageString selects one of them for the stored value.
            ResValue.Add("WhereLocation", Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string> { Vi = "Điểm đến của bạn là?", En = "What is your destination?", Zh = "你的目的地是哪里?" }));
            ResValue.Add("DoYouWantToQuickBook", Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string> { Vi = "Gọi xe nhanh không cần điểm đến", En = "Call a car quickly without needing a destination", Zh = "无需目的地即可快速叫车" }));
            ResValue.Add("ReLoginFailOperatorCancelNotCarInfo", Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string>
            {
                Vi = "Xin lỗi quý khách, tất cả các xe đều đang bận. Quý khách vui lòng liên hệ tổng đài hoặc đặt lại sau",
                En = "Sorry, all cars are busy. Please contact the hotline or rebook later",
                Zh = "抱歉，所有车都忙。 请联系热线或稍后重新预订"
            }));
        }
    }
}
