using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
	public static class HnGalteTixResources
	{
		public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
		{
            // A null option becomes a new default so the delegate can be attached on the next
            // line.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "GalteTix");
			ResValue.Add(AppValueKeys.LogFolder, "HN_GalteTix");
            // The primary colour is kept in a local because it is reused as the load-screen
            // background further down.
            var collorPrimary = Color.FromHex("#293895");
            ResValue.Add(AppValueKeys.Primary, collorPrimary);
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#f7302f"));
            ResValue.Add(AppValueKeys.FlagBorder, Color.White);
			ResValue.Add(AppValueKeys.DefaultLocation, new Position(21.007829, 105.7999893));
			ResValue.Add(AppValueKeys.DefaultAddress, "3 Đường Mẫu, Hà Nội");
            // DashboardLogo is a 100 by 100 image model showing the business DashBoardLogo image
            // tinted white.
            ResValue.Add("DashboardLogo", new ImageViewModel(null, animationTimeInMilisecond: 500)
            {
                WidthRequest = 100,
                HeightRequest = 100,
                TintColor = Color.White,
                Source = Shared.Business.Resources.Images.DashBoardLogo
            });
            // The load screen reuses that same DashBoardLogo image, centred and aspect-fitted. It
            // sits on the primary colour instead of white, and no tint is set on it.
            var keyLoadScreenImage = "LoadScreenImage";
            var value = new ImageViewModel(null, animationTimeInMilisecond: 500)
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Shared.Business.Resources.Images.DashBoardLogo,
                BgColor = collorPrimary
            };
            ResValue.Add(keyLoadScreenImage, value);
            // AppThemeConfig is replaced with a new instance whose only set property is Style. Any
            // settings on the previous instance are therefore dropped, and the other properties
            // take the new object's defaults.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig
            {
                Style = ThemeConfig.GalteTixDashboard
            };
        }

		/// <summary>
		/// With no access modifier the method is private, so it runs through the delegate stored on
		/// SessionStore.Option in Init.
		/// </summary>
		static void InitStringByLanguage()
		{
			// There are eight Vietnamese lines and then eight English ones in the same order:
			// three paragraphs, a "You can:" lead-in and four dash-prefixed items. Adding or
			// removing a line in one language shifts the pairing unless the other array changes
			// too.
			var aboutContentAll = Strings.GetStrings(new[]
			{
				"GalteTix phục vụ mọi nhu cầu đi lại của Quý khách hàng từ đi sân bay, hội họp, đi chơi, đi làm, đi học, ... dù là ban ngày, hay ban đêm. Bất cứ lúc nào bạn cũng có thể đặt được xe một cách nhanh chóng và được các bác tài hộ tống tới điểm đến một cách an toàn.",
				"Các dịch vụ của GalteTix luôn đặt sự an toàn của khách hàng là ưu tiên hàng đầu với dịch vụ tận tâm, chuyên nghiệp sứ mệnh của GalteTix mang lại những trải nghiệm tuyệt vời nhất trên mỗi chuyến đi",
				"Quý khách hàng có thể sử dụng app dễ dàng khi tải về điện thoại, thủ tục đăng kí đơn giản và qua 1-2 bước thao tác đã có thể đặt được ngay chuyến đi của mình.  Hãy yên tâm rằng bạn sẽ luôn có đầy đủ mọi truy cập thông tin cần thiết để bắt đầu chuyến đi như điểm đón, điểm đến, giá cước và tài xế của bạn.",
				"Bạn có thể:",
				"- Đánh giá tài xế sau mỗi chuyến đi giúp chúng tôi nâng cao chất lượng dịch vụ cho bạn và các hành khách khác tốt hơn mỗi ngày.",
				"- Theo dõi tiến độ của chiếc xe của bạn trên bản đồ địa phương từ điểm đi tới điểm đến.",
				"- Ghi chú cho lái xe trước. Điều này đặc biệt thuận tiện nếu bạn đặt một chuyến xe cho người khác hoặc đi du lịch với thú cưng muốn cảnh báo người lái xe của bạn về nó.",
				"- Thanh toán đơn giản, nhanh chóng thông qua hệ thống thanh toán trực tuyến đa dạng (Ví điện tử, thẻ ATM, thẻ tín dụng, ibanking, QR...)"
			},
				new[]
				{
					"GalteTix serves all of our customers' travel needs from going to the airport, meeting, going out, going to work, going to school, ... whether it's day or night. Anytime you can book a car quickly and be escorted to the destination safely by the drivers.",
					"GalteTix's services always put the safety of customers as the top priority with dedicated and professional service, GalteTix's mission to bring the best experiences on every trip,",
					"Customers can use the app easily when downloading to their phones, the registration process is simple, and after 1-2 steps, you can book your trip right away. Rest assured that you will always have Full access to all the information you need to start your trip like pick-up point, destination, fares and your driver.",
					"You can:",
					"- Evaluating drivers after each trip helps us to improve the service quality for you and other passengers better every day.",
					"- Track your vehicle's progress on a local map from origin to destination.",
					"- Note to drivers in advance. This is especially handy if you're booking a ride for someone else or traveling with a pet that wants to warn your driver about it.",
					"- Simple and fast payment through various online payment systems (e-wallets, ATM cards, credit cards, ibanking, QR...)"
				}
			);

			ResValue.Add(nameof(AppValueKeys.AboutContentAll), aboutContentAll);
			// Strings.GetDefaultString takes one Vietnamese string and one English string, instead
			// of the arrays GetStrings takes. Its result becomes the About sub-header.
			ResValue.Add(nameof(AppValueKeys.AboutSubHeader), Strings.GetDefaultString(
				"GalteTix là nền tảng đặt xe công nghê do người Việt Nam sáng lập với sứ mệnh mang lại 1 giải pháp giải quyết nhu cầu di chuyển cho khách hàng một cách nhanh chóng, dễ dàng và tiết kiệm chi phí, đi cùng với đó là chất lượng phục vụ và dịch vụ tận tâm, chuyên nghiệp, đặt sự hài lòng của khách hàng là trọng tâm",
				"GalteTix is a technology car booking platform founded by Vietnamese with the mission of providing a solution to solve transportation needs for customers quickly, easily and cost-effectively, along with high quality. Service quality and dedicated, professional service, putting customer satisfaction as the focus")
			);
			// The About sub-footer follows the same single-string pattern, with Vietnamese first
			// and English second.
			ResValue.Add(nameof(AppValueKeys.AboutSubFooter), Strings.GetDefaultString(
				"GalteTix luôn luôn nỗ lực và tận tâm để mang tới 1 sản phẩm đặt xe công nghệ mang lại sự hài lòng nhất cho khách hàng, bởi nếu bạn hài lòng, chúng tôi mới hạnh phúc trên mỗi chặng đường của mình.",
				"GalteTix always strives and is dedicated to bring a technology car booking product that brings the most satisfaction to customers, because if you are satisfied, we will be happy every step of the way.")
			);
		}
	}
}
