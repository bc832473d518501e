using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Language;
using Shared.Business.Storage;

namespace Shared.Business.PartnerResource
{
    public static class PtVeltaRexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "©Taxi Oanh Khải");
            ResValue.Add("LogFolder", "PT_VeltaRex");
            ResValue.Add("Primary", Color.FromHex("#014c8f"));
            ResValue.Add("Second", Color.FromHex("#e26141"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(21.30613695951198, 105.40817420246123));
            ResValue.Add("DefaultAddress", "Đường Hùng Vương, Ph.Tiên Cát, Thành phố Việt Trì, Phú Thọ");
            ResValue.Add("IsReactNativeVersion", true);
        }

        /// <summary>
        /// The body is empty, so running this hook adds no language-dependent strings for this
        /// partner.
        /// </summary>
        private static void InitStringByLanguage()
        {
        }
    }
}
