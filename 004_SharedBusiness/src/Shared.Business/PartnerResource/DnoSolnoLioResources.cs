/*
 * Adds a partner's branding, map defaults and vehicle tint flag, and switches the app theme to the
 * Dashboard style. Init stores the option exactly as passed and attaches no language callback. Any
 * callback the caller set on the option stays in place, and no about text is registered here.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class DnoSolnoLioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // No null fallback: SessionStore.Option receives the argument as is, including null.
            SessionStore.Option = option;

            ResValue.Add("AboutCopyright", "Taxi Việt Đức");
            ResValue.Add("LogFolder", "DNO_SolnoLio");

            ResValue.Add("Primary", Color.FromHex("#26428F"));
            ResValue.Add("Second", Color.FromHex("#10BAF1"));

            ResValue.Add("DefaultLocation", new Position(12.431186800, 107.659932400));
            ResValue.Add("DefaultAddress", "Số 1 Đường Mẫu, Đắk Mil");
            ResValue.Add("IsVehicleTintColor", false);

            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };
        }
    }
}
