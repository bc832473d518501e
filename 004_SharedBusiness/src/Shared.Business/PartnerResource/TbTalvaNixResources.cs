using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Language;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class TbTalvaNixResources
    {
        /// <summary>
        /// Option is stored without being dereferenced, so null is passed on as is. No
        /// InitStringByLanguage hook is set and no AboutContentAll is added here.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option = option;
            ResValue.Add("AboutCopyright", "Taxi Hoàng Hà");
            ResValue.Add("LogFolder", "TB_TalvaNix");
            ResValue.Add("Primary", Color.FromHex("#21297a"));
            ResValue.Add("Second", Color.FromHex("#f9af00"));
            ResValue.Add("DefaultLocation", new Position(20.595363, 106.608965));
            ResValue.Add("DefaultAddress", "Thôn Vũ Đông, Thụy Xuân, Thái Thủy, Thai Binh");
            ResValue.Add("IsReactNativeVersion", true);
            ConfigParamStore.FeedbackHotline = "0200000004";
        }
    }
}
