using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class VpSelvitroResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            // The callback is stored, not called, so AboutContentAll does not exist in ResValue
            // until the option's holder invokes it.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Selvitro");
            ResValue.Add("LogFolder", "VP_SelviTro");
            ResValue.Add("Primary", Color.FromHex("#343F98"));
            ResValue.Add("Second", Color.FromHex("#F26224"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(21.257583, 105.847115));
            ResValue.Add("DefaultAddress", "Số 6 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            // Both image entries are full ImageViewModel instances; Images is qualified because
            // Shared.Business.Resources and Shared.Core.Resources are both imported.
            ResValue.Add("DashboardLogo", new Core.MVVM.ImageViewModel { WidthRequest = 80, HeightRequest = 80, TintColor = Color.White, Source = Business.Resources.Images.DashBoardLogo });
            ResValue.Add("LoadScreenImage", new Core.MVVM.ImageViewModel { Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = Core.Resources.Images.IcAboutLogo, BgColor = Color.White });

            ResValue.Add("IsReactNativeVersion", true);
        }

        static void InitStringByLanguage()
        {
            // Strings.GetStrings takes the Vietnamese paragraphs as its first array and the
            // English ones as its second, three each in matching order; keep both arrays the same
            // length and order when editing.
            var AboutContentAll = Strings.GetStrings(new string[] { "Selvitro là ứng dụng đặt taxi trực tuyến của hãng Selvitro, chỉ cần một vài thao tác đơn giản để gọi một chiếc Taxi và có thể trực tiếp theo dõi quá trình chiếc taxi đến đón bạn trên màn hình ứng dụng. Phần mềm sử dụng trên hệ điều hành IOS và Android được phát triển bởi Selvitro.", "Selvitro là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển khách bằng Taxi tại Thủ đô Hà Nội với hơn 1000 xe và đội ngũ lái xe được đào tạo bài bản, chuyên nghiệp. Selvitro cam kết sẽ mang đến cho Quý khách hàng những dịch vụ hoàn hảo: tiện ích, nhanh chóng, an toàn với giá cước cạnh tranh.", "Selvitro hân hạnh được phục vụ Quý khách!." }, new string[] { "Selvitro is an online taxi application of Selvitro, just a few simple steps to call a taxi and can directly monitor the taxi to pick you up on the application screen. Software used on IOS and Android operating systems developed by Selvitro.", "Selvitro is the leading transporter in the field of transporting passengers by Taxi in Hanoi Capital with more than 1000 cars and professionally trained drivers. Selvitro commits to bring customers perfect services: convenient, fast and safe with competitive rates.", "Selvitro is pleased to serve you!" });

            // Stored under the same key the Vi/En pattern fills, so screens reading
            // AboutContentAll need not know which builder produced it.
            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
