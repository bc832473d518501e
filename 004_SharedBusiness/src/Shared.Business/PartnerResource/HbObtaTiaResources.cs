using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HbObtaTiaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // A null option is replaced with a fresh default, so the delegate assignment on the
            // next line always has an object to write to.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Sông Đà");
            ResValue.Add(AppValueKeys.LogFolder, "HB_ObtaTia");
            ResValue.Add(AppValueKeys.Primary, Color.FromHex("#3e4197"));
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#ed3139"));
            // Position takes latitude and then longitude. This is the map's fallback point, paired
            // with the DefaultAddress text below.
            ResValue.Add(AppValueKeys.DefaultLocation, new Position(20.827524, 105.332684));
            ResValue.Add(AppValueKeys.DefaultAddress, "Thành phố Hòa Bình, Hòa Bình");
            ResValue.Add(AppValueKeys.IsReactNativeVersion, true);
            ResValue.Add(AppValueKeys.IsMarkerTintColor, false);
            ConfigParamStore.FeedbackHotline = "1000000000";
        }

        private static void InitStringByLanguage()
        {
            // The first array holds the Vietnamese lines and the second the English lines, three
            // each in matching order.
            var aboutContentAll = Strings.GetStrings(new[]
            {
                "Taxi Sông Đà là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hòa Bình.",
                "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp,giàu kinh nghiệm.",
                "Taxi Sông Đà luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
            },
                new[]
                {
                    "ObtaTia Taxi is one of the leading enterprises in the field of passenger transportation by taxi in Hoa Binh.",
                    "With a large number of vehicles and a professional, experienced driving team.",
                    "ObtaTia Taxi always wants to be a reliable companion and always ready to serve you."
                }
            );

            // The key is nameof(AppValueKeys.AboutContentAll), which yields the literal text
            // "AboutContentAll" rather than any value the member holds.
            ResValue.Add(nameof(AppValueKeys.AboutContentAll), aboutContentAll);
        }
    }
}
