using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Resources;

namespace Shared.Business.PartnerResource
{
    public static class DbAlnoZoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Thông Lan");
            ResValue.Add("LogFolder", "DB_AlnoZo");
  
            ResValue.Add("Primary", Color.FromHex("#00a550"));
            ResValue.Add("Second", Color.FromHex("#d71920"));

            ResValue.Add("DefaultLocation", new Position(21.373052682657367, 103.02056913180212));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Điện Biên");

            ConfigParamStore.FeedbackHotline = "19000007";
        }

        private static void InitStringByLanguage()
        {
            // Vietnamese then English, seven entries each, matched by index; keep both arrays the
            // same length.
            var strings = Strings.GetStrings(new[] { "Xe Taxi Thông Lan chính hãng.", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp", "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.", "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.", "Đặt lịch trước với Thông Lan Taxi cho chuyến đi của bạn.", "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.", "Lái xe phục vụ bằng cả niềm tin." },
                 new[] { "Genuine AlnoZo Taxi.", "High quality car - cheap price - professional service", "Track the vehicle to pick up, route and estimated trip fare.", "Easily interact with the switchboard for the best support.", "Book an appointment with Thông Lan Taxi for your trip.", "Save history for feedback or find lost items.", "Drive with confidence." });
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
