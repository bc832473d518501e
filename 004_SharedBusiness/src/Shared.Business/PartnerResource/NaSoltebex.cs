using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Constant;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class NaTaxi37Resources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Assigning before storing means a null option throws here, before SessionStore is
            // touched.
            option.InitStringByLanguage = InitLanguage;

            SessionStore.Option = option;

            ResValue.Add("AboutCopyright", $"Taxi 37");
            ResValue.Add("LogFolder", $"NA_Soltebex");
            ResValue.Add("Primary", Color.FromHex("#0098db"));
            ResValue.Add("Second", Color.FromHex("#ec3237"));
            ResValue.Add("DefaultLocation", new Position(18.710532, 105.677686));
            ResValue.Add("DefaultAddress", $"Số 5 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ConfigParamStore.FeedbackHotline = "02000 00 00 06";
        }

        /// <summary>
        /// This method is public, so it can also be called directly without going through the
        /// option's callback.
        /// </summary>
        public static void InitLanguage()
        {
            var value = new AnyLanguage<string[]> {
                Vi = new string[] { "Dịch vụ Tận Tình - Thân Thiện - Văn Minh, xe sạch sẽ thơm tho như xe gia đình,nhanh nhất",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                    "Đặt lịch trước với Taxi 37 cho chuyến đi của bạn",
                    "Lưu lại lịch sử  để được tích điểm, hưởng khuyến mại,phản hồi hoặc tìm đồ thất lạc"
                },
                En = new string[] { "Service of Love - Friendly - Relevant, the car is clean and fragrant like a family car, fastest", "Track the arrival of the vehicle, the route and expected trip fare", "Easily interact with the switchboard for the best support", "Schedule in advance with Taxi 37 for your trip", "Save your history to earn points, enjoy promotions, respond or find lost items" }
            };
            var list = value.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", list);
        }
    }
}
