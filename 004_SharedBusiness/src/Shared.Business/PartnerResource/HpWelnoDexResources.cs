/*
 * Configures a partner build: Init stores the option in SessionStore and attaches
 * InitStringByLanguage. It writes colours, map defaults and the React Native flag into ResValue,
 * and sets the feedback hotline in ConfigParamStore. The About text comes later, when the option
 * calls the delegate, from three Vietnamese and three English paragraphs.
 */
using Shared.Core;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Xamarin.Essentials;

namespace Shared.Business.PartnerResource
{
	public static class HpWelnoDexResources
	{
		/// <summary>
		/// The parameter has no default, so callers must pass it, but an explicit null is still
		/// replaced by a new PartnerResourceOption.
		/// </summary>
		public static void Init(ResourceDictionary resources, PartnerResourceOption option)
		{
			SessionStore.Option = option ?? new PartnerResourceOption();
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("AboutCopyright", "@Taxi Đất Cảng");
			ResValue.Add("LogFolder", "HP_WelnoDex");
			ResValue.Add("Primary", Color.FromHex("#4585F1"));
			ResValue.Add("Second", Color.FromHex("#DA4A38"));
			ResValue.Add("DefaultLocation", new Position(20.819682, 106.697398));
			ResValue.Add("DefaultAddress", "Đường Mẫu, Hải Phòng, Việt Nam");
			Config.ConfigParamStore.FeedbackHotline = "02250 00 00 00";
			ResValue.Add("IsReactNativeVersion", true);
		}

		private static void InitStringByLanguage()
		{
			// Each language array holds three paragraphs in the same order. Strings.GetStrings
			// returns the single array stored under AboutContentAll.
			var allString = Strings.GetStrings(
				new string[]
				{
					"Taxi Đất Cảng là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hải Phòng.",
					"Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
					"Taxi Đất Cảng luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
				},
				new string[]
				{
					"Taxi WelnoDex is one of the leading enterprises in the field of transporting passengers by taxi in Hải Phòng.",
					"With a large number of vehicles and a professional and experienced driver team.",
					"Taxi Đất Cảng always wants to be a reliable companion and always ready to serve you."
				},
				null);
			ResValue.Add("AboutContentAll", allString);
		}
	}
}
