using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Connect;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Business.Config;
using ImageFromXamarinUI;

namespace Shared.Business.PartnerResource
{
    public static class BgBrariFenResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("LogFolder", "BG_BrariFen");
            ResValue.Add("Primary", Color.FromHex("#37a15f"));
            ResValue.Add("Second", Color.FromHex("#f8ce3e"));
            ResValue.Add("FlagBorder", Color.White);

            ResValue.Add("DefaultLocation", new Position(21.282499666145153, 106.19768672557484));
            ResValue.Add("DefaultAddress", "Phường Ngô Quyền,Bắc Giang,Việt Nam");

            // The same number appears in the about text below, so keep the two in step.
            ConfigParamStore.FeedbackHotline = "02000000000";
        }

        private static void InitStringByLanguage()
        {
            {
                // Only two language arrays are given, Vietnamese then English, with seven lines
                // each, so lines correspond by index.
                var about = Strings.GetStrings(new[] {
                    "Xe Taxi Bông Sen Vàng chính hãng Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Dễ dàng tương tác với tổng đài 02000000000 để được hỗ trợ tốt nhất.",
                    "Đặt lịch trước với Bông Sen Vàng 02000000000 cho chuyến đi của bạn.",
                      "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                    "Lái xe bằng cả niềm tin.",
                    "Hotline: 02000000000 - 0800.000.000"
                }, new[] {
                    "BrariFen Taxi High quality taxi - cheap fare - attentive, professional service.",
                    "Track the vehicle to pick up, route and estimated trip fare",
                     "Easily interact with the hotline 02000000000 for the best support.",
                    "Book an appointment with BrariFen Taxi 02000000000 for your trip.",
                    "Save history for feedback or find lost items.",
                   "Drive with confidence.",
                    "Hotline: 02000000000 - 0800.000.000"
                });
                ResValue.Add("AboutContentAll", about);
                // AboutCopyright is written here rather than in Init, so it exists only after the
                // language hook has run.
                ResValue.Add("AboutCopyright", "Bông Sen Vàng");
            }
        }
    }
}
