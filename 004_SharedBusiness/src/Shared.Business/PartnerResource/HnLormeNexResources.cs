/*
 * Configures a partner build by storing the option in SessionStore and attaching
 * InitStringByLanguage. It writes colours, a vehicle tint flag, map defaults and the React Native
 * flag into ResValue, and sets the feedback hotline in ConfigParamStore. The dashboard logo entry
 * is present but hidden. The About text comes later, when the option calls the delegate, which
 * selects one of two three-paragraph arrays.
 */
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Shared.Core.Language;

namespace Shared.Business.PartnerResource
{
	
	public static class HnLormeNexResources
	{
		/// <summary>
		/// The option is used without a null check, so a null argument throws when the delegate is
		/// assigned on the next line.
		/// </summary>
		public static void Init(ResourceDictionary resources, PartnerResourceOption option)
		{
			SessionStore.Option = option;
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("AboutCopyright", "@2021 Taxi LormeNex");
			ResValue.Add("LogFolder", "HN_LormeNex");
			ResValue.Add("Primary", Color.FromHex("#007DC6"));
			ResValue.Add("Second", Color.FromHex("#ed1c24"));
			ResValue.Add("IsVehicleTintColor", false);
			ResValue.Add("DefaultLocation", new Position(21.257583, 105.847115));
			ResValue.Add("DefaultAddress", "Ngõ 1, Đường Mẫu, Hà Nội");
			ResValue.Add("IsReactNativeVersion", true);
			// Only IsVisible is set, so the entry exists under DashboardLogo but describes a
			// hidden image with no source or size.
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				IsVisible = false
			});
			Config.ConfigParamStore.FeedbackHotline = "0400000000";
		}

		private static void InitStringByLanguage()
		{
			// GetAnyLanguageString turns the Vi and En arrays into the single string array stored
			// under AboutContentAll.
			string[] allString = new AnyLanguage<string[]>
			{
				Vi = new string[]
				{
					"Taxi LormeNex là ứng dụng đặt taxi trực tuyến của hãng Taxi LormeNex, chỉ cần một vài thao tác đơn giản để gọi một chiếc Taxi và có thể trực tiếp theo dõi quá trình chiếc taxi đến đón bạn trên màn hình ứng dụng. Phần mềm sử dụng trên hệ điều hành IOS và Android được phát triển bởi Taxi LormeNex.",
					"Taxi LormeNex là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển khách bằng Taxi tại Thủ đô Hà Nội với hơn 1000 xe và đội ngũ lái xe được đào tạo bài bản, chuyên nghiệp. Taxi LormeNex cam kết sẽ mang đến cho Quý khách hàng những dịch vụ hoàn hảo: tiện ích, nhanh chóng, an toàn với giá cước cạnh tranh.",
					"Taxi LormeNex hân hạnh được phục vụ Quý khách! "
				},
				En = new string[]
				{
					"Taxi LormeNex is an online taxi application of Taxi LormeNex, just a few simple steps to call a taxi and can directly monitor the taxi to pick you up on the application screen. Software used on IOS and Android operating systems developed by Taxi LormeNex.",
					"Taxi LormeNex is the leading transporter in the field of transporting passengers by Taxi in Hanoi Capital with more than 1000 cars and professionally trained drivers. Taxi LormeNex commits to bring customers perfect services: convenient, fast and safe with competitive rates.",
					"Taxi LormeNex is pleased to serve you! "
				}
			}.GetAnyLanguageString();
			ResValue.Add("AboutContentAll", allString);
		}
	}
}
