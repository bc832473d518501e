/*
 * Configures a partner build: Init stores the option in SessionStore, falling back to a new one
 * when null, and attaches the About-text delegate. It writes colours, default position and
 * address, a dashboard logo and a full-width splash image into ResValue. The feedback hotline is
 * set in ConfigParamStore. The About text is built later, when the option runs the delegate, from
 * paired Vietnamese and English arrays.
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
	public static class HnIxviVex383Resources
	{
		public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
		{
			SessionStore.Option = option ?? new PartnerResourceOption();
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("AboutCopyright", "©2024 Sóc Sơn 383 Taxi");
			ResValue.Add("LogFolder", "HN_IxviVex383");
			ResValue.Add("Primary", Color.FromHex("#00a54f"));
			ResValue.Add("Second", Color.FromHex("#ee1b26"));
			ResValue.Add("DefaultLocation", new Position(21.22505595482795, 105.8317363336013));
			ResValue.Add("DefaultAddress", 	"Mai Đình, Sóc Sơn, Hà Nội");
			// The logo is requested at 120 by 60, twice as wide as it is tall, with a transparent
			// tint so its own colours show.
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				WidthRequest = 120,
				HeightRequest = 60,
				TintColor = Color.Transparent,
				Source = Images.DashBoardLogo
			});
			// The splash image fills the width and sits at the bottom. Color is a value type, so
			// BgColor keeps whatever Colors.Primary returns at this moment.
			ResValue.Add("LoadScreenImage", new ImageViewModel
			{
				Aspect = Aspect.AspectFill,
				VerticalOptions = LayoutOptions.EndAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Source = Images.SplashScreen,
				BgColor = Colors.Primary
			});
			// The hotline is stored exactly as written, including spaces and the trailing space.
			Config.ConfigParamStore.FeedbackHotline = "024 00 000 000 ";
		}

		private static void InitStringByLanguage()
		{
			// Seven Vietnamese lines and seven English lines in matching order go to
			// Strings.GetStrings. Its resulting array becomes AboutContentAll.
			var allString = Strings.GetStrings(
				new string[]
				{
					"Xe Taxi Sóc Sơn 383 - Nội Bài chính hãng (xe hợp đồng)",
					"Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
					"Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
					"Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
					"Đặt lịch trước với Taxi Sóc Sơn 383 cho chuyến đi của bạn",
					"Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
					"Lái xe phục vụ bằng cả niềm tin."
				},
				new string[]
				{
					"Official Sóc Sơn 383 - Nội Bài Taxi (contract vehicle)",
					"High quality car - cheap price - professional service",
					"Track the vehicle to pick up, route and estimated trip fare",
					"Easily interact with the switchboard for the best support",
					"Book an appointment with Sóc Sơn 383 Taxi for your trip",
					"Save history for feedback or find lost items",
					"Drive with confidence."
				},
				null);
			ResValue.Add("AboutContentAll", allString);
		}
	}
}
