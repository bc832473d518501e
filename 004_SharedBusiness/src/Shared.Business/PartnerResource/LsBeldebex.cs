using Shared.Connect.Constant;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Constant;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource {
    public static class LsBeldebexResources {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null) {
            // Falling back to a new option keeps SessionStore.Option non-null even when callers
            // pass nothing.
            SessionStore.Option = option ?? new PartnerResourceOption();

            ResValue.Add("AboutCopyright", $"©2020 Taxi 766");
            ResValue.Add("LogFolder", $"LS_Beldebex");
            ResValue.Add("Primary", Color.FromHex("#266eb8"));
            ResValue.Add("Second", Color.FromHex("#ec2127"));
            ResValue.Add("DefaultLocation", new Position(21.855352, 106.745719));
            ResValue.Add("DefaultAddress", $"Tam Thanh, Lạng Sơn, Vietnam");
            ConfigParamStore.FeedbackHotline = "0200000003";
            ResValue.Add("IsMarkerTintColor", false);
            ResValue.Add("IsVehicleTintColor", false);
        }
    }
}
