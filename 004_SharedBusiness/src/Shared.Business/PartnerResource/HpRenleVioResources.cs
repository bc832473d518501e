/*
 * Configures one partner. Init stores the option, or a fresh default when it is null, as the
 * session option and hooks InitStringByLanguage onto it. It then registers colours, a white
 * load-screen colour, a default position and address, a centred load-screen image and a hidden
 * dashboard logo, and sets the feedback hotline. The About text is registered only when the stored
 * callback runs, through GetStrings from the statically imported Strings class.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using static Shared.Core.Resources.Strings;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HpRenleVioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The ?? fallback guarantees a non-null option, so setting InitStringByLanguage on the
            // next line cannot fail on a null argument.
            SessionStore.Option = option ?? new PartnerResourceOption();
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(ResValue.AboutCopyright), "©2020 Taxi RenleVio");
            ResValue.Add(nameof(ResValue.LogFolder), "HP_RenleVio");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#d71920"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#00a650"));
            ResValue.Add(nameof(ResValue.LoadScreen), Color.White);
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.82815488788391, 106.68193541116304));
            ResValue.Add(nameof(ResValue.DefaultAddress), "123 Đường Mẫu, Hải Phòng");
            
            var loadScreenImageKey = "LoadScreenImage";
            // CenterAndExpand on both axes centres the logo, and AspectFill scales it to cover its
            // bounds, cropping any overflow.
            var loadScreenImageModel = new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White,
            };
            ResValue.Add(loadScreenImageKey, loadScreenImageModel);
            
            var dashboardDrawerLogoKey = "DashboardLogo";
            // Only IsVisible is set, so the DashboardLogo key exists but its model asks for the
            // logo to be hidden, rather than the key being missing.
            var dashboardDrawerLogoImageModel = new ImageViewModel
            {
                IsVisible = false,
            };
            ResValue.Add(dashboardDrawerLogoKey, dashboardDrawerLogoImageModel);
            

            ConfigParamStore.FeedbackHotline = "02000000001";
        }

        private static void InitStringByLanguage()
        {
            // GetStrings takes the Vietnamese array first and the English array second. Both hold
            // five sentences in the same order, so line i in one matches line i in the other.
            var aboutContentAll = GetStrings(
                new[]
                {
                    "Taxi tải RenleVio chuyên vận chuyển hàng hóa, hàng đông lạnh, chuyển nhà, chuyển văn phòng trọn gói.",
                    "Đa dạng về chủng loại và trọng lượng xe bao gồm xe tải khô và xe tải đông lạnh từ 5 tạ đến 12 tấn.",
                    "Giá cước rẻ, dịch vụ chuyên nghiệp, tư vấn tận tình, lái xe niềm nở, đảm bảo an toàn hàng hóa.",
                    "Theo dõi xe đến đón, lộ trình và dự kiến giá cước chuyến đi. Đặt lịch trước cho chuyến đi của bạn",
                    "Lưu lại lịch sử  để được tích điểm, hưởng khuyến mại và các chương trình tri ân khách hàng"
                },
                new[]
                {
                    "RenleVio Taxi specializes in transporting goods, frozen goods, moving house, moving office package.",
                    "Variety of vehicle types and weights including dry trucks and refrigerated trucks from 5 to 12 tons.",
                    "Cheap rates, professional services, dedicated advice, welcoming drivers, ensuring goods safety.",
                    "Track arrivals, routes and estimated trip fares. Book your trip in advance",
                    "Save history to earn points, enjoy promotions and customer gratitude programs",
                }
            );
            ResValue.Add(nameof(ResValue.AboutContentAll), aboutContentAll);
        }
    }
}
