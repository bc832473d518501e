/*
 * Sets a partner's branding, map defaults, two boolean flags and the global hotline in the shared
 * stores. Its language callback has an empty body, so hooking it replaces any callback carried by
 * the given option with one that adds no strings. No AboutContentAll entry is registered by this
 * file.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class CmSymeTecResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Cà Mau");
            ResValue.Add("LogFolder", "CM_SymeTec");

            ResValue.Add("Primary", Color.FromHex("#1e6a63"));
            ResValue.Add("Second", Color.FromHex("#b6450f"));

            // Latitude then longitude; this pair sits next to the default address string below.
            ResValue.Add("DefaultLocation", new Position(9.170734, 105.146805));
            ResValue.Add("DefaultAddress", "Số 2 Đường Mẫu, Thành phố Cà Mau, Cà Mau, Việt Nam");

            ResValue.Add("IsReactNativeVersion", true);

            ConfigParamStore.FeedbackHotline = "02900000006";

            ResValue.Add("IsMarkerTintColor", false);
        }


        private static void InitStringByLanguage()
        {

        }
    }
}
