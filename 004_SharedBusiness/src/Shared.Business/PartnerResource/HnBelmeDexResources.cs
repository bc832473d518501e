/*
 * Sets up a partner build by storing the given option in SessionStore and writing colours, default
 * position and address, log folder and flags into ResValue; it also sets the feedback hotline in
 * ConfigParamStore.
 */
using Shared.Core;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
	public static class HnBelmeDexResources
	{
		/// <summary>
		/// The option is stored without a null fallback, and no InitStringByLanguage delegate is
		/// attached, so this class writes no AboutContentAll entry.
		/// </summary>
		public static void Init(ResourceDictionary resources, PartnerResourceOption option)
		{
			SessionStore.Option = option;
			ResValue.Add("AboutCopyright", "Taxi Việt Nam");
			ResValue.Add("LogFolder", "HN_BelmeDex");
			ResValue.Add("Primary", Color.FromHex("#26428F"));
			ResValue.Add("Second", Color.FromHex("#10BAF1"));
			ResValue.Add("DefaultLocation", new Position(10.397754, 107.136714));
			ResValue.Add("DefaultAddress", "Đường Mẫu, Hà Nội");
			ResValue.Add("IsReactNativeVersion", true);
			ResValue.Add("IsVehicleTintColor", false);
			ConfigParamStore.FeedbackHotline = "02400000000";
		}
	}
}
