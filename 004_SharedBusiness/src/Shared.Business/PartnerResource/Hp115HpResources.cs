/*
 * Configures a partner build: Init stores the option in SessionStore, creating one when null, and
 * attaches an empty InitStringByLanguage. It writes colours, a white flag border, map defaults, a
 * white-tinted logo and a centred splash image on white into ResValue.
 */
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Images = Shared.Business.Resources.Images;

namespace Shared.Business.PartnerResource
{
	
	public static class Hp115HpResources
	{
		public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
		{
			SessionStore.Option = option ?? new PartnerResourceOption();
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("AboutCopyright", "115 Hải Phòng");
			ResValue.Add("LogFolder", "HP_FENROFEN");
			ResValue.Add("Primary", Color.FromHex("#aa0000"));
			ResValue.Add("Second", Color.FromHex("#002b94"));
			ResValue.Add("FlagBorder", Color.White);
			ResValue.Add("DefaultLocation", new Position(20.822765, 106.685994));
			ResValue.Add("DefaultAddress", "Đường Mẫu, Hải Phòng");
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				WidthRequest = 80,
				HeightRequest = 80,
				TintColor = Color.White,
				Source = Images.DashBoardLogo
			});
			ResValue.Add("LoadScreenImage", new ImageViewModel
			{
				Aspect = Aspect.AspectFill,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Source = Shared.Core.Resources.Images.IcAboutLogo,
				BgColor = Color.White
			});
		}

		/// <summary>
		/// Has an empty body, so no AboutContentAll entry is written for this partner.
		/// </summary>
		private static void InitStringByLanguage()
		{
		}
	}
}
