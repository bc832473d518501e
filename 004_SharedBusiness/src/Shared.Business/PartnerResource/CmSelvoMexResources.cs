using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class CmSelvoMexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi An Phú");
            ResValue.Add("LogFolder", "CM_SelvoMex");

            ResValue.Add("Primary", Color.FromHex("#2f98d4"));
            ResValue.Add("Second", Color.FromHex("#ea3639"));
            ResValue.Add("FlagBorder", Color.White);

            // Position arguments are latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(9.18507316480526, 105.158794900771230));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Thành phố Cà Mau");

            //Tel
            ConfigParamStore.FeedbackHotline = "02900000004";

            const string loadScreenImage = "LoadScreenImage";
            // AspectFill covers the centered view fully on white, cropping the logo when its
            // proportions differ from the view's.
            var loadScreenImageValue = new ImageViewModel { Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = Images.IcAboutLogo, BgColor = Color.White };
            ResValue.Add(loadScreenImage, loadScreenImageValue);
        }

        private static void InitStringByLanguage()
        {
            // Seven Vietnamese lines, then seven English lines; indexes correspond, so both arrays
            // are edited together.
            var strings = Strings.GetStrings(new[] { "Xe Taxi An Phú chính hãng.", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp", "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.", "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.", "Đặt lịch trước với An Phú Taxi cho chuyến đi của bạn.", "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.", "Lái xe bằng cả niềm tin." },
               new[] { "Genuine SelvoMex Taxi.", "High quality car - cheap price - professional service", "Track the vehicle to pick up, route and estimated trip fare.", "Easily interact with the switchboard for the best support.", "Book an appointment with SelvoMex Taxi for your trip.", "Save history for feedback or find lost items.", "Drive with confidence." });
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
