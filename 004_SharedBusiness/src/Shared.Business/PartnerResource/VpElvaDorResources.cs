using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class VpElvaDorResources
    {
        /// <summary>
        /// Because option defaults to null and is then replaced, Init can be called with just the
        /// dictionary. No InitStringByLanguage callback is attached, so the option keeps whatever
        /// callback it already carries.
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            ResValue.Add("AboutCopyright", "Taxi Bảo Ngọc");
            ResValue.Add("LogFolder", "VP_ElvaDor");
            ResValue.Add("Primary", Color.FromHex("#ec1c23"));
            ResValue.Add("Second", Color.FromHex("#0c0202"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(21.237733, 105.493253));
            ResValue.Add("DefaultAddress", "Số 4 Đường Mẫu, Phường Mẫu, Thành phố Mẫu");

            // The dashboard logo comes from Business.Resources.Images and the load screen image
            // from Core.Resources.Images; both namespaces are imported, so the qualification keeps
            // the two Images classes apart.
            ResValue.Add("DashboardLogo", new Core.MVVM.ImageViewModel { WidthRequest = 80, HeightRequest = 80, TintColor = Color.White, Source = Business.Resources.Images.DashBoardLogo });
            ResValue.Add("LoadScreenImage", new Core.MVVM.ImageViewModel { Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = Core.Resources.Images.IcAboutLogo, BgColor = Color.White });
        }
    }
}
