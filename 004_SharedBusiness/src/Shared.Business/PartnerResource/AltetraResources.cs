/*
 * Configures the app for the AlteTra partner. Init installs a partner option on SessionStore,
 * marks it with the AlteTra system type and registers a per-language string hook, then fills
 * ResValue with branding text, theme colors, a default map position and address and a dashboard
 * logo, and finally sets the feedback hotline.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Connect;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class AltetraResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A caller-supplied option is kept as is; with none, a new PartnerResourceOption is
            // created, so the next two assignments never run against null.
            SessionStore.Option = option??new PartnerResourceOption();
            SessionStore.Option.SystemType = Connect.Constant.SystemType.AlteTra;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "AlteTra");
            ResValue.Add("LogFolder", "AlteTra");

            ResValue.Add("Primary", Color.FromHex("#15908B"));
            ResValue.Add("Second", Color.FromHex("#f15a24"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.976895583335857, 105.83562263550127));
            ResValue.Add("DefaultAddress", "1 Sample Street, Sample Ward, Sample District, Vietnam");
           
            var imgLogo = new ImageViewModel()
            {
                WidthRequest = 60,
                HeightRequest = 60,
                TintColor = Color.Transparent,
                Source = Images.DashBoardLogo                
            };
            ResValue.Add("DashboardLogo", imgLogo);

            ConfigParamStore.FeedbackHotline = "1900 0000";

        }

        /// <summary>
        /// Registered as the language hook but adds nothing, so this partner gets no
        /// language-dependent strings from here.
        /// </summary>
        private static void InitStringByLanguage()
        {
         
        }
    }
}
