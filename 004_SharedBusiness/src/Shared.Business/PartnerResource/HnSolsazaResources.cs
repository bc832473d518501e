/*
 * Configures a partner build by storing the option in SessionStore and tagging it with the
 * HN_SOLSAZA system type. It writes colours, including two extra accent keys, map defaults, tint
 * flags and a centred splash logo into ResValue. It also selects the NewUi theme. No string
 * delegate is attached here.
 */
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Business.Config;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Shared.Connect.Constant;

namespace Shared.Business.PartnerResource
{
	
	public class HnSolsazaResources
	{
		/// <summary>
		/// The option is stored as given, and its SystemType is set immediately after, so a null
		/// argument throws.
		/// </summary>
		public static void Init(ResourceDictionary resources, PartnerResourceOption option)
		{
			SessionStore.Option = option;
			SessionStore.Option.SystemType = SystemType.HN_SOLSAZA;
			ResValue.Add("AboutCopyright", "©2020 Taxi 123");
			ResValue.Add("LogFolder", "HN_Solsaza");
			ResValue.Add("Primary", Color.FromHex("#e85024"));
			ResValue.Add("Second", Color.FromHex("#0095d9"));
			// ConfirmPromotionAccept and TripOrderSuccess reuse the same hex as Second, as
			// separate keys.
			ResValue.Add("ConfirmPromotionAccept", Color.FromHex("#0095d9"));
			ResValue.Add("TripOrderSuccess", Color.FromHex("#0095d9"));
			ResValue.Add("DefaultLocation", new Position(21.153803, 105.849152));
			ResValue.Add("DefaultAddress", "tt. Đông Anh, Đông Anh, Hà Nội, Việt Nam");
			ResValue.Add("IsReactNativeVersion", true);
			ResValue.Add("IsVehicleTintColor", false);
			ResValue.Add("IsMarkerTintColor", false);
			ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.NewUi };
			ResValue.Add("LoadScreenImage", new ImageViewModel
			{
				Aspect = Aspect.AspectFill,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Source = Images.IcAboutLogo,
				BgColor = Color.White
			});
		}
	}
}
