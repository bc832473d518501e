/*
 * Configures a partner build by storing the option in SessionStore and attaching
 * InitStringByLanguage to it. It writes colours, map defaults, the dashboard logo and tint flags
 * into ResValue. It also switches ConfigParamStore to the Dashboard theme and sets the feedback
 * hotline. The About text is not built during Init; it is produced only when the option calls the
 * attached delegate, which picks between two language arrays.
 */
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Core.Language;
using Images = Shared.Business.Resources.Images;

namespace Shared.Business.PartnerResource
{
	public static class HnCyriTraResources
	{
		/// <summary>
		/// The option must be non-null: it is stored as given, and the next line sets a property on
		/// it, which would throw on null.
		/// </summary>
		public static void Init(ResourceDictionary resources, PartnerResourceOption option)
		{
			SessionStore.Option = option;
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("LogFolder", "HN_TaxiCyriTra");
			ResValue.Add("Primary", Color.FromHex("#3069BA"));
			ResValue.Add("Second", Color.FromHex("#F1BE09"));
			ResValue.Add("DefaultLocation", new Position(20.9876748, 105.8082679));
			ResValue.Add("DefaultAddress", "Công Ty Mẫu - Taxi Sông Nhuệ");
			ResValue.Add("IsReactNativeVersion", true);
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				WidthRequest = 60,
				HeightRequest = 60,
				TintColor = Color.Transparent,
				Source = Images.DashBoardLogo
			});
			// Replaces the theme config with a new one using the Dashboard style, so any earlier
			// AppThemeConfig object is no longer referenced here.
			ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };
			ConfigParamStore.FeedbackHotline = "02400000000";
			ResValue.Add("IsVehicleTintColor", false);
			ResValue.Add("IsMarkerTintColor", false);
		}

		private static void InitStringByLanguage()
		{
			// AnyLanguage holds one three-paragraph array per language. GetAnyLanguageString
			// returns a single string array, which is stored under AboutContentAll.
			string[] allString = new AnyLanguage<string[]>
			{
				Vi = new string[]
				{
					"Là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển hành khách bằng Taxi, Taxi Sông Nhuệ cung cấp dịch vụ đặt xe chất lượng cao với số lượng xe hơn 1000 xe, phủ kín khắp các thành phố, thị xã và các huyện của Thành Phố Hà Nội. Với giá cước cạnh tranh trên thị trường, phong cách phục vụ chuyên nghiệp nhất nhằm đáp ứng thỏa mãn mọi nhu cầu cao nhất của quý khách hàng.",
					"Taxi Sông Nhuệ là ứng dụng đặt xe trực tuyến giúp cho quý khách trực tiếp theo dõi xe đến đón, hành trình di chuyển, giá cước dự kiến, dễ dàng tương tác với tổng đài trong trường hợp cần hỗ trợ và giải đáp.",
					"Taxi Sông Nhuệ rất sẵn sàng được đồng hành và phục vụ quý khách trên mọi nẻo đường."
				},
				En = new string[]
				{
					"Precursor was the leading transportation company in field passenger transport by taxi, CyriTra Taxi supply the high quality vehicle reservation service with the dominant number of almost 3000 vehicles at all 12 districts in Hanoi, with competent charge and the most professional services to response and satisfy the customer highest requirement.",
					"CyriTra Taxi is the booking online app help customer to monitor your vehicle, itinerary and estimating your charge; sasily converse to the office for the best support and clear up queries; supply the full and perfect services with reservation.",
					"CyriTra Taxi is always ready to be your partner and serving you on all the pathway."
				}
			}.GetAnyLanguageString();
			ResValue.Add("AboutContentAll", allString);
		}
	}
}
