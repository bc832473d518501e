/*
 * Configures a partner build: Init stores the option in SessionStore, creating one when null, and
 * attaches an InitStringByLanguage that does nothing. It writes colours, a white flag border, map
 * defaults and a white-tinted dashboard logo into ResValue, and sets the feedback hotline in
 * ConfigParamStore.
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
	
	public static class HnRenriVioResources
	{
		public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
		{
			SessionStore.Option = option ?? new PartnerResourceOption();
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("AboutCopyright", "Taxi Mỹ Đình");
			ResValue.Add("LogFolder", "HN_RenriVio");
			ResValue.Add("Primary", Color.FromHex("#893b94"));
			ResValue.Add("Second", Color.FromHex("#ed1c24"));
			// Adds a FlagBorder entry, which only some partners define.
			ResValue.Add("FlagBorder", Color.White);
			ResValue.Add("DefaultLocation", new Position(21.028409642776666, 105.77831161493206));
			ResValue.Add("DefaultAddress", "1 Đường Mẫu, Hà Nội");
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				WidthRequest = 80,
				HeightRequest = 80,
				TintColor = Color.White,
				Source = Images.DashBoardLogo
			});
			Config.ConfigParamStore.FeedbackHotline = "02400000000";
		}

		/// <summary>
		/// Has an empty body, so invoking it adds no AboutContentAll entry for this partner.
		/// </summary>
		private static void InitStringByLanguage()
		{
		}
	}
}
