using System.CodeDom.Compiler;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookingFragmentG7V4 : MainGrid
	{
		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private StackLayout StackLayoutName;

		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void __InitComponentRuntime()
		{
			Extensions.LoadFromXaml(this, typeof(BookingFragmentG7V4));
			StackLayoutName = this.FindByName<StackLayout>("StackLayoutName");
		}

		private View LoadDataTemplate()
		{
			var iconLabel = new Label {
				FontFamily = FontFamilyCore.FontAwesome5Solid,
				TextColor = Shared.Core.Resources.Colors.Primary,
				FontSize = 13,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			iconLabel.SetBinding(Label.TextProperty, "Icon");

			var addressTypeLabel = new Label {
				FontAttributes = FontAttributes.Bold,
				MaxLines = 1,
				LineBreakMode = LineBreakMode.TailTruncation,
				FontSize = FontDimen.Small,
				TextColor = Color.Black
			};
			addressTypeLabel.SetBinding(Label.TextProperty, "AddressTypeName");

			var headerLayout = new StackLayout {
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = StackOrientation.Horizontal,
				Children = { iconLabel, addressTypeLabel }
			};
			Grid.SetRow(headerLayout, 0);

			var textLabel = new Label {
				MaxLines = 1,
				LineBreakMode = LineBreakMode.TailTruncation,
				FontSize = FontDimen.Caption,
				TextColor = Shared.Business.Resources.Colors.JalbeTorColorGray
			};
			textLabel.SetBinding(Label.TextProperty, "Text");
			Grid.SetRow(textLabel, 1);

			var grid = new Grid {
				RowSpacing = 0,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				RowDefinitions =
				{
					new RowDefinition {Height = GridLength.Auto},
					new RowDefinition {Height = GridLength.Auto}
				},
				Children = { headerLayout, textLabel }
			};

			var border = new SfBorder {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				CornerRadius = new Thickness(12),
				Padding = new Thickness(6, 4, 4, 4),
				Margin = new Thickness(0, 0, 8, 0),
				BackgroundColor = Color.White,
				BorderWidth = 0.5,
				BorderColor = Color.LightGray,
				HasShadow = false,
				ShadowColor = Color.Gray,
				Content = grid
			};

			return border;
		}
	}
}
