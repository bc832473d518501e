using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.Resources;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HtWelsaVanResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(ResValue.AboutCopyright), "©2023 WelsaVan Taxi");
            ResValue.Add(nameof(ResValue.LogFolder), "HT_WelsaVan_Customer");
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(18.321639309865063, 105.91102863115843));
            ResValue.Add(nameof(ResValue.DefaultAddress), "số 1 Đường Mẫu, Hà Tĩnh, Vietnam");
            ResValue.Add(nameof(ResValue.IsVehicleTintColor), false);
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#fd9c00"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#000000"));
        }
        
        private static void InitStringByLanguage()
        {
            // GetDefaultStrings receives five string arrays. Only the first carries text, three
            // Vietnamese paragraphs, and each of the other four holds a single entry with no text.
            var aboutContentAll = StringResourceUtils.GetDefaultStrings(new[]
            {
                new[]
                {
                    "Giải pháp di chuyển thông minh đa tiện ích – Một mức giá mọi khung giờ.",
                    "Là ứng dụng đặt xe công nghệ do người Việt phát triển, hướng tới mục tiêu mang lại thêm 1 sự lựa chọn di chuyển cho người Việt Nam, tối ưu hoá mọi cảm xúc trên mỗi chuyến đi. Để mỗi hành trình không chỉ là việc di chuyển đi đến nơi về đến chốn, mà còn là những trải nghiệm đáng nhớ.",
                    "Khi chất lượng cuộc sống ngày một tốt hơn, khiến cho nhu cầu của khách hàng về tiêu chuẩn cơ bản của 1 dịch vụ đặt xe luôn luôn nâng cấp hàng ngày, hàng giờ. Vì lẽ đó, phương châm của hãng là tạo ra những chuyên đi không đơn giản chỉ đưa KH tới đích mà còn mang lại trải nghiệm hoàn hảo nhất, chưa bao giờ có..."
                },
                new[]
                {
                    ""
                },
                new[]
                {
                    ""
                },
                new[]
                {
                    ""
                },
                new[]
                {
                    ""
                }
            });
            
            // Whatever GetDefaultStrings returns is stored under the nameof key, so readers use
            // the same AboutContentAll member name as for any other partner.
            ResValue.Add(nameof(ResValue.AboutContentAll), aboutContentAll);
        }
    }
}
