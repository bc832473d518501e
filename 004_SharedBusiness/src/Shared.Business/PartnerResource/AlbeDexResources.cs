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
	
	public static class AlbeDexResources
	{
		/// <summary>
		/// A null option is replaced by a new PartnerResourceOption, so callers may omit it; it
		/// must be stored first because the next line sets a property on it.
		/// </summary>
		public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
		{
			SessionStore.Option = option ?? new PartnerResourceOption();
			SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
			ResValue.Add("AboutCopyright", "©2024 Taxi Long Biên");
			ResValue.Add("LogFolder", "HN_CalroDex");
			// Position takes latitude first, then longitude.
			ResValue.Add("DefaultLocation", new Position(21.0549386, 105.847297));
			ResValue.Add("DefaultAddress", "Taxi Long Biên");
			ResValue.Add("DashboardLogo", new ImageViewModel
			{
				WidthRequest = 60,
				HeightRequest = 60,
				TintColor = Color.Transparent,
				Source = Images.DashBoardLogo
			});
			ResValue.Add("IsReactNativeVersion", false);

			ResValue.Add("Primary", Color.FromHex("#ec3237"));
			ResValue.Add("Second", Color.FromHex("#fff112"));
		}

		/// <summary>
		/// Pairs seven Vietnamese lines with seven English lines and passes them to
		/// Strings.GetStrings, which returns one array. That array is stored under AboutContentAll,
		/// so it exists only after this delegate runs.
		/// </summary>
		private static void InitStringByLanguage()
		{
			var allString = Strings.GetStrings(
				new string[]
				{
					"Xe Taxi Long Biên chính hãng.",
					"Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
					"Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
					"Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
					"Đặt lịch trước với Taxi Long Biên cho chuyến đi của bạn.",
					"Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
					"Lái xe phục vụ bằng cả niềm tin."
				},
				new string[]
				{
					"Genuine CalroDex Taxi.",
					"High quality cars - low prices - professional service.",
					"Track the vehicle's arrival, route and estimated trip fare.",
					"Easily interact with the switchboard to get the best support.",
					"Book in advance with CalroDex Taxi for your trip.",
					"Save history to respond or find lost items.",
					"Drive to serve with all faith."
				},
				null);
			ResValue.Add("AboutContentAll", allString);
		}
	}
}
