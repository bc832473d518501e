/*
 * Applies a partner's branding, map defaults, flags, splash image and hotline through the shared
 * stores. Init installs the option, or a default when null, before hooking InitStringByLanguage
 * onto it, because the hook is set on whatever instance SessionStore.Option then holds. The
 * callback later adds a three-paragraph about text.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.PartnerResource
{
    public static class HbTalneFenResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Phượng Hoàng");
            ResValue.Add("LogFolder", "HB_TalneFen");
  
            ResValue.Add("Primary", Color.FromHex("#054696"));
            ResValue.Add("Second", Color.FromHex("#c72026"));

            ResValue.Add("DefaultLocation", new Position(20.828287, 105.336807));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Hòa Bình, Việt Nam");

            ResValue.Add("IsReactNativeVersion", true);

            ResValue.Add("IsMarkerTintColor", false);


            const string loadScreenImage = "LoadScreenImage";
            // White background with an AspectFill logo centered in both directions, so the logo
            // covers the view and may be cropped.
            var loadScreenImageValue = new ImageViewModel { Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = Images.IcAboutLogo, BgColor = Color.White };
            ResValue.Add(loadScreenImage, loadScreenImageValue);

            ConfigParamStore.FeedbackHotline = "02180000009";
        }


        private static void InitStringByLanguage()
        {
            // Three Vietnamese and three English paragraphs, paired by index; this about text is
            // descriptive prose rather than the feature lines other partners use.
            var strings = Strings.GetStrings(new[] { "Taxi Phượng Hoàng là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hòa Bình.", "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.", "Taxi Phượng Hoàng luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách." },
               new[] { "TalneFen Taxi is one of the leading enterprises in the field of passenger transportation by taxi in Hoa Binh.", "With a large number of vehicles and a professional, experienced driving team.", "TalneFen Taxi always desires to be a reliable companion and always ready to serve you." });
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
