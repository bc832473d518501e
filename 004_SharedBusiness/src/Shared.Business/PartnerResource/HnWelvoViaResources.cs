/*
 * Configures a partner build: Init stores the option in SessionStore, creating one when null, and
 * attaches the About-text delegate. It sets the feedback hotline first, then writes colours, map
 * defaults, a wide dashboard logo, a bottom-aligned splash image and a vehicle tint flag into
 * ResValue. The About text is built later, when the option runs the delegate, from paired
 * Vietnamese and English arrays.
 */
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Xamarin.Essentials;
using Images = Shared.Business.Resources.Images;

namespace Shared.Business.PartnerResource
{

	public class HnWelvoViaResources
	{
		public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
		{
			SessionStore.Option = option ?? new PartnerResourceOption();
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			// This hotline is stored as written, with dots.
			Config.ConfigParamStore.FeedbackHotline = "024.00.000.000";
			ResValue.Add("AboutCopyright", "©2024 Rồng Vàng Taxi");
			ResValue.Add("LogFolder", "HN_WelvoVia");
			ResValue.Add("Primary", Color.FromHex("#b22d30"));
			ResValue.Add("Second", Color.FromHex("#0e2f44"));
			ResValue.Add("DefaultLocation", new Position(20.9644234, 105.7832154));
			ResValue.Add("DefaultAddress", "Taxi Rồng Vàng 866");
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				WidthRequest = 120,
				HeightRequest = 60,
				TintColor = Color.Transparent,
				Source = Images.DashBoardLogo
			});
			// Color is a value type, so the splash BgColor keeps whatever Colors.Primary returns
			// when this line runs.
			ResValue.Add("LoadScreenImage", new ImageViewModel
			{
				Aspect = Aspect.AspectFill,
				VerticalOptions = LayoutOptions.EndAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Source = Images.SplashScreen,
				BgColor = Colors.Primary
			});
			ResValue.Add("IsVehicleTintColor", false);
		}

		private static void InitStringByLanguage()
		{
			// Strings.GetStrings receives seven Vietnamese and seven English lines in matching
			// order and returns the array stored as AboutContentAll.
			var allString = Strings.GetStrings(
				new string[]
				{
					"Xe Taxi Rồng Vàng chính hãng",
					"Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
					"Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
					"Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
					"Đặt lịch trước với Taxi Rồng Vàng cho chuyến đi của bạn",
					"Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
					"Lái xe phục vụ bằng cả niềm tin."
				},
				new string[]
				{
					"Official Rồng Vàng Taxi",
					"High quality car - cheap price - professional service",
					"Track the vehicle to pick up, route and estimated trip fare",
					"Easily interact with the switchboard for the best support",
					"Book an appointment with Rồng Vàng Taxi for your trip",
					"Save history for feedback or find lost items",
					"Drive with confidence."
				},
				null);
			ResValue.Add("AboutContentAll", allString);
		}
	}
}
