/*
 * Sets up a partner's look and default data in the shared resource store. Init installs the given
 * option, or a default one when null, and attaches InitStringByLanguage as its deferred language
 * callback. It then adds colors, a white flag border, map defaults, dashboard and splash images
 * and a marker tint flag, and sets the global hotline. The callback later adds the seven-line
 * about text built through Strings.GetStrings.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.PartnerResource
{
    public static class BnPelnoVikResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            // Assigning the callback overwrites any InitStringByLanguage the caller's option
            // already carried.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            
            ResValue.Add("AboutCopyright", "Taxi PelnoVik");
            ResValue.Add("LogFolder", "BN_PelnoVik");
  
            ResValue.Add("Primary", Color.FromHex("#4169E1"));
            ResValue.Add("Second", Color.FromHex("#000080"));
            ResValue.Add("FlagBorder", Color.White);

            ResValue.Add("DefaultLocation", new Position(19.785255887467383, 105.81840906893089));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Tỉnh Bắc Ninh");


            const string dashboardLogo = "DashboardLogo";
            // Dashboard logo sized 80 by 80 with a white TintColor; its source comes from
            // Resources.Images, while the splash below uses Images.
            var dashboardLogoImage = new ImageViewModel { WidthRequest = 80, HeightRequest = 80, TintColor = Color.White, Source = Resources.Images.DashBoardLogo };
            ResValue.Add(dashboardLogo, dashboardLogoImage);


            const string loadScreenImage = "LoadScreenImage";
            // AspectFit keeps the whole logo visible inside the centered view, leaving the rest of
            // the white background showing, whereas AspectFill in other partner files crops to
            // cover.
            var loadScreenImageValue = new ImageViewModel { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = Images.IcAboutLogo, BgColor = Color.FromHex("#ffffff") };
            ResValue.Add(loadScreenImage, loadScreenImageValue);

            ResValue.Add("IsMarkerTintColor", true);

            ConfigParamStore.FeedbackHotline = "0222000003";
        }

        private static void InitStringByLanguage()
        {
            // First array is Vietnamese, second English; both have seven entries that pair up by
            // index, so add or remove lines in both together.
            var strings = Strings.GetStrings(new[] { "Xe Taxi PelnoVik chính hãng.", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp", "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.", "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.", "Đặt lịch trước với PelnoVik Taxi cho chuyến đi của bạn.", "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.", "Lái xe bằng cả niềm tin" },
                 new[] { "Genuine PelnoVik Taxi.", "High quality car - cheap price - professional service", "Track the vehicle to pick up, route and estimated trip fare.", "Easily interact with the switchboard for the best support.", "Book an appointment with PelnoVik Taxi for your trip.", "Save history for feedback or find lost items.", "Drive with confidence" });
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
