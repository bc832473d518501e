using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.PartnerResource
{
    public static class BgNorsaRaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option falls back to a fresh default, so the next line always has an instance
            // to hook the callback onto.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi NorsaRa");
            ResValue.Add("LogFolder", "BG_NorsaRa");
  
            ResValue.Add("Primary", Color.FromHex("#2f348f"));
            ResValue.Add("Second", Color.FromHex("#e91b28"));

            ResValue.Add("DefaultLocation", new Position(21.269769668287974, 106.1053127956073));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Bắc Giang");


            const string key = "LoadScreenImage";
            // AspectFill scales the logo to cover the whole centered view and crops any overflow,
            // on a white background.
            var value = new ImageViewModel { Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = Images.IcAboutLogo, BgColor = Color.White };
            ResValue.Add(key, value);
      

            ConfigParamStore.FeedbackHotline = "02040000001";
        }

        private static void InitStringByLanguage()
        {
            string[] text;

            // Both arrays hold five lines that pair up by position (Vietnamese first, English
            // second); keep them the same length when editing.
            var anyLanguageText = new AnyLanguage<string[]>
            {
                Vi = new[]{"Dịch vụ Tận Tình - Thân Thiện - Văn Minh, xe sạch sẽ thơm tho như xe gia đình, nhanh nhất", "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi", "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất", "Đặt lịch trước với Taxi NorsaRa cho chuyến đi của bạn", "Lưu lại lịch sử  để được tích điểm, hưởng khuyến mại,phản hồi hoặc tìm đồ thất lạc"},
                En = new[]{"Service of Love - Friendly, the car is clean and fragrant like a family car, the fastest", "Track the arrival of the vehicle, the route and expected trip fare", "Easily interact with the switchboard for the best support", "Book a schedule in advance with Taxi NorsaRa for your trip", "Save your history to earn points, enjoy promotions, respond or find lost items"}
            };

            text = StringResourceUtils.GetAnyLanguageString(anyLanguageText);

            ResValue.Add("AboutContentAll", text);
        }
    }
}
