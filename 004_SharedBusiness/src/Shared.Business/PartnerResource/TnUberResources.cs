/*
 * Registers one partner's branding and settings in the shared ResValue store, keyed by name: log
 * folder, about text, primary and secondary colours, default map position and address, and display
 * flags. The feedback hotline is set separately on ConfigParamStore.
 */
using Shared.Business.Config;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class TnUberResources
    {
        public static void Init(ResourceDictionary resource, PartnerResourceOption option = null)
        {
            ResValue.Add("LogFolder", "TN_Uber");

            // The about text is written in Vietnamese and English, and GetAnyLanguageString turns
            // the pair into the single value stored under AboutContentAll.
            var AboutContentAll = new Core.Language.AnyLanguage<string[]>()
            {
                Vi = new string[] {
                    "Đặt Xe Thái Nguyên là ứng dụng gọi xe Taxi nhanh nhất trên địa bàn tỉnh Thái Nguyên.",
                    "Trên ứng dụng hành khách có thể chọn loại xe, theo dõi xe đến đón, lộ trình cước chuyến đi.",
                    "Hành khách có thể lưu lại lịch sử chuyến đi để phản hồi hoặc tìm đồ thất lạc trên xe."
                },
                En = new string[] {
                   "Booking RalnoZa is the fastest taxi booking application in RalnoZa province.",
                    "On the application, passengers can choose the type of vehicle, track the vehicle to pick up, the trip itinerary.",
                    "Passengers can save trip history for feedback or find lost items in the vehicle."
                }
            }.GetAnyLanguageString();

            ResValue.Add("AboutContentAll", AboutContentAll);

            ResValue.Add("Primary", Color.FromHex("#414190"));
            ResValue.Add("Second", Color.FromHex("#efc634"));
            // The default map position is given as latitude then longitude, the order the
            // Xamarin.Forms.GoogleMaps Position constructor takes.
            ResValue.Add("DefaultLocation", new Position(21.576250, 105.818205));
            ResValue.Add("DefaultAddress", "Số 3 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);
            // The hotline is stored on ConfigParamStore rather than in ResValue, so code that
            // reads it must look there.
            ConfigParamStore.FeedbackHotline = "02005550103";
        }
    }
}
