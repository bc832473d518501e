using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HnTorvaRoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // option defaults to null, and a null value is replaced with a new
            // PartnerResourceOption before the delegate is attached.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "@ Hà Đông taxi ");
            ResValue.Add(AppValueKeys.LogFolder, "HN_TorvaRo");
            ResValue.Add(AppValueKeys.Primary, Color.FromHex("#16A64A"));
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#F05A2A"));
            ResValue.Add(AppValueKeys.FlagBorder, Color.White);
            // These coordinates and this address are the same ones registered in
            // HnGalteTixResources.
            ResValue.Add(AppValueKeys.DefaultLocation, new Position(21.007829, 105.7999893));
            ResValue.Add(AppValueKeys.DefaultAddress, "3 Đường Mẫu, Hà Nội");
            ResValue.Add(AppValueKeys.IsReactNativeVersion, true);
            // This uses the same image and white tint as the logo in HnGalteTixResources, but at
            // 80 by 80 instead of 100 by 100.
            ResValue.Add("DashboardLogo", new ImageViewModel(null, animationTimeInMilisecond: 500)
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Shared.Business.Resources.Images.DashBoardLogo
            });
            // Unlike the dashboard logo, the load screen shows the core IcAboutLogo on white, so
            // the two screens display different images.
            var keyLoadScreenImage = "LoadScreenImage";
            var value = new ImageViewModel(null, animationTimeInMilisecond: 500)
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White
            };
            ResValue.Add(keyLoadScreenImage, value);

        }

        private static void InitStringByLanguage()
        {
            // Six Vietnamese lines are followed by six English lines, paired by position: two
            // short slogans, then four feature lines.
            var aboutContentAll = Strings.GetStrings(new[]
                {
                    "XE MỚI - GIÁ RẺ",
                    "AN TOÀN – CHẤT LƯỢNG – MỌI LÚC – MỌI NƠI",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                    "Đặt lịch trước với Hà Đông Taxi cho chuyến đi của bạn",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc"
                },
                new[]
                {
                    "NEW CAR - CHEAP PRICE",
                    "SAFETY - QUALITY - ANY TIME - ANYWHERE",
                    "Track Pick-up vehicle, itinerary and estimated trip price",
                    "Easily interact with call center for best support",
                    "Book in advance with TorvaRo Taxi for your trip",
                    "Save history for feedback or find lost items"
                }
            );

            // The combined result is stored under the literal key "AboutContentAll", produced by
            // nameof.
            ResValue.Add(nameof(AppValueKeys.AboutContentAll), aboutContentAll);
        }
    }
}
