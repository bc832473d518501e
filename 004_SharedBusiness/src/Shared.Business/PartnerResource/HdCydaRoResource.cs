/*
 * Registers another partner's branding and default map point in ResValue, and sets its feedback
 * hotline. It then adds a white-backed load-screen image model under the "LoadScreenImage" key. No
 * language-dependent strings are set up here, and SessionStore.Option only receives the option
 * passed in.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerResource
{
    public static class HdCydaRoResource
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is stored exactly as given, null included, because nothing in this method
            // dereferences it.
            SessionStore.Option = option;
            ResValue.Add("AboutCopyright", "Thành Đông");
            ResValue.Add(AppValueKeys.LogFolder, "HD_CydaRo");
            ResValue.Add(AppValueKeys.Primary, Color.FromHex("#238EE0"));
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#ee2b2b"));
            ResValue.Add(AppValueKeys.DefaultLocation, new Position(20.940672, 106.309594));
            ResValue.Add(AppValueKeys.DefaultAddress, "Tp. Hải Dương, Hải Dương");
            ResValue.Add(AppValueKeys.IsReactNativeVersion, true);
            ConfigParamStore.FeedbackHotline = "0900000000";
            
            var keyLoadScreenImage = "LoadScreenImage";
            // The image model gets a null first argument and an animation time of 500. It is
            // centred and aspect-fitted, and shows the core about logo on a white background.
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
    }
}
