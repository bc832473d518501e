using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class YbSyveToResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "©Taxi Yên Bái");
            ResValue.Add("LogFolder", "YB_SyveTo");
            ResValue.Add("Primary", Color.FromHex("#00A451"));
            ResValue.Add("Second", Color.FromHex("#EB1C23"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(21.719647, 104.913908));
            ResValue.Add("DefaultAddress", "Số 7 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");
            ResValue.Add("IsReactNativeVersion", true);
        }

        /// <summary>
        /// The body is empty, so running the callback adds no AboutContentAll or other localized
        /// entry for this partner.
        /// </summary>
        static void InitStringByLanguage()
        {
        }
    }
}
