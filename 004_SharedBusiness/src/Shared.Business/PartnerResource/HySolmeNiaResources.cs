using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HySolmeNiaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            Shared.Business.Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(ResValue.AboutCopyright), "Selvitro 990");
            ResValue.Add(nameof(ResValue.LogFolder), "HY_Solmenia");
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#0098da"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#ed3237"));
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.9817966, 105.9833802));
            ResValue.Add(nameof(ResValue.DefaultAddress), "Như Quỳnh, Văn Lâm, Hưng Yên");
            
            const string dashboardDrawerLogoKey = "DashboardLogo";
            // Requests an 80 by 80 square under the literal DashboardLogo key, so readers must use
            // that exact spelling; the tint is white.
            var imageViewModel = new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Resources.Images.DashBoardLogo,
            };
            ResValue.Add(dashboardDrawerLogoKey, imageViewModel);
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
            ResValue.Add(nameof(ResValue.IsVehicleTintColor), false);

            ConfigParamStore.FeedbackHotline = "02000000004";
        }
        
        private static void InitStringByLanguage()
        {
            // Each language has three entries, with [AppName] tokens left literal here. The second
            // English entry embeds "\n\n" followed by a short extra sentence, so it carries two
            // paragraph breaks inside one array element.
            var aboutContentAll = Shared.Core.Resources.StringResourceUtils.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vi = new[]
                {
                    "[AppName] là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hưng Yên.",
                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm",
                    "[AppName] luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ quý khách"
                },
                En = new[]
                {
                    "[AppName] is one of the leading enterprises in passenger transportation by taxi in Hung Yen.",
                    "With a large number of vehicles and a professional and experienced driver team.\n\n   [AppName] Pleased to serve you!",
                    "[AppName] always want to be a reliable companion and always ready to serve you"
                }
            });
                    
            ResValue.Add(nameof(ResValue.AboutContentAll), aboutContentAll);
            
                    
        }
    }
}
