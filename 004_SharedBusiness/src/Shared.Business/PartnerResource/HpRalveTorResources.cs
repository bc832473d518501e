using Plugin.StoreReview;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Language;
using Shared.Core.Resources;
using Xamarin.Forms;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.PartnerResource
{
    public static class HpRalveTorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is replaced by a default-constructed PartnerResourceOption, so this
            // call never leaves SessionStore.Option null.
            SessionStore.Option = option ?? new PartnerResourceOption();
            
            ResValue.Add(nameof(ResValue.AboutCopyright), "@2020 Taxi Nguyễn Thành");
            ResValue.Add(nameof(ResValue.LogFolder), "HP_RalveTor");
            // Both theme colors are parsed from hex strings.
            ResValue.Add(nameof(ResValue.Primary), Color.FromHex("#1997d3"));
            ResValue.Add(nameof(ResValue.Second), Color.FromHex("#db281a"));
            ResValue.Add(nameof(ResValue.FlagBorder), Color.White);
            // Position takes latitude first, then longitude.
            ResValue.Add(nameof(ResValue.DefaultLocation), new Position(20.755418, 106.745188));
            ResValue.Add(nameof(ResValue.DefaultAddress), "CÔNG TY CPVT TAXI NGUYỄN THÀNH");
            ResValue.Add(nameof(ResValue.IsReactNativeVersion), true);
        }
    }
}
