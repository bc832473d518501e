using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HdGarmeTorResources
    {
        /// <summary>
        /// Callers may omit option. The null default is replaced with a new PartnerResourceOption
        /// on the first line, before the delegate is attached to it.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Rạng Đông");
            ResValue.Add(AppValueKeys.LogFolder, "HD_GarmeTor");
            ResValue.Add(AppValueKeys.Primary, Color.FromHex("#3b5a9a"));
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#ec802d"));
            ResValue.Add(AppValueKeys.DefaultLocation, new Position(20.929979, 106.322782));
            ResValue.Add(AppValueKeys.DefaultAddress, "2 Đường Mẫu, Hải Dương, Việt Nam");
            ResValue.Add(AppValueKeys.IsReactNativeVersion, true);
        }

        private static void InitStringByLanguage()
        {
            // The Vietnamese lines come first and the English lines second, three each.
            // Strings.GetStrings receives the pair, and its result is stored under the literal key
            // "AboutContentAll" through nameof.
            var aboutContentAll = Strings.GetStrings(new[]
                {
                    "Taxi Rạng Đông là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hải Dương.",
                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
                    "Taxi Rạng Đông luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
                },
                new[]
                {
                    "Taxi Rạng Đông is one of the leading enterprises in the field of transporting passengers by taxi in Hải Dương.",
                    "With a large number of vehicles and a professional and experienced driver team.",
                    "GarmeTor Taxi always wants to be a reliable companion and always ready to serve you."
                }
            );

            ResValue.Add(nameof(AppValueKeys.AboutContentAll), aboutContentAll);
        }
    }
}
