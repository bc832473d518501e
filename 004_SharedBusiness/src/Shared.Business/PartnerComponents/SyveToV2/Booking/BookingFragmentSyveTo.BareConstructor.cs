/*
 * Builds two reusable item templates for the SyveTo booking fragment. One is a rounded, shadowed
 * "add address" chip whose tap runs the favourite-location command. The other is a rounded banner
 * card whose cached image is bound to the item's Banner. Both are static factories that return
 * DataTemplates, so they hold no reference to a fragment instance and make fresh views for each
 * item.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookingFragmentSyveTo : MainGrid
	{
		/// <summary>
		/// Parameterless constructor that only builds the view tree through InitializeComponent.
		/// </summary>
		public BookingFragmentSyveTo() 
		{
			InitializeComponent();
		}

		private static DataTemplate CreateAddAddressTemplate()
		{
			return new DataTemplate(() =>
			{
				var border = new SfBorder
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					CornerRadius = new Thickness(12),
					Padding = new Thickness(6, 4, 4, 4),
					Margin = new Thickness(0, 0, 8, 0),
					HasShadow = true,
					BackgroundColor = Color.White,
					ShadowColor = Color.LightGray,
					BorderWidth = 0.5,
					BorderColor = Color.LightGray
				};
				// The width follows FavouriteAddressVm.ItemSize from the binding context, the same
				// value the favourite list uses for its item and footer size.
				border.SetBinding(VisualElement.WidthRequestProperty, "FavouriteAddressVm.ItemSize");

				var tap = new TapGestureRecognizer();
				// Uses the same SelfProperty.FavoriteLocationCommand path as the favourite tab in
				// the footer, so both run the command found at that path.
				tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.FavoriteLocationCommand");
				border.GestureRecognizers.Add(tap);

				var grid = new Grid
				{
					RowSpacing = 0,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				// Two Auto columns keep the icon and the label side by side at their natural
				// widths instead of stretching them.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				var icon = new JIcon
				{
					FontFamily = FontFamilyCore.FontAwesome5Solid,
					TextIcon = "\uF055",
					Color = Colors.Primary,
					FontSize = 16,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				Grid.SetColumn(icon, 0);
				grid.Children.Add(icon);

				// The text is a fixed resource string rather than a binding, so every chip reads
				// the same.
				var label = new Label
				{
					Text = Strings.SearchAddAddress,
					FontAttributes = FontAttributes.Bold,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					FontSize = FontDimen.Medium,
					TextColor = Colors.Primary
				};
				Grid.SetColumn(label, 1);
				grid.Children.Add(label);

				border.Content = grid;
				return border;
			});
		}

		private static DataTemplate CreateBannerTemplate()
		{
			return new DataTemplate(() =>
			{
				var border = new SfBorder
				{
					CornerRadius = new Thickness(8),
					Margin = new Thickness(0, 16, 0, 0),
					BorderColor = Color.LightGray,
					Padding = new Thickness(0),
					HeightRequest = 180,
					BackgroundColor = Color.White,
					BorderWidth = 0.5
				};

				var grid = new Grid
				{
					Padding = new Thickness(0),
					Margin = new Thickness(0)
				};

				// The fixed 320 by 180 request with AspectFill crops the image to fill the
				// 180-high card. DownsampleToViewSize decodes the image at that size rather than
				// at full resolution.
				var image = new CachedImage
				{
					Margin = new Thickness(0),
					DownsampleToViewSize = true,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BitmapOptimizations = true,
					Aspect = Aspect.AspectFill,
					WidthRequest = 320,
					HeightRequest = 180,
					CacheType = CacheType.All
				};
				image.SetBinding(CachedImage.SourceProperty, "Banner");
				// Both placeholders use LoadingBanner, so the same image shows while loading and
				// after a failed load.
				image.SetBinding(CachedImage.LoadingPlaceholderProperty, "LoadingBanner");
				image.SetBinding(CachedImage.ErrorPlaceholderProperty, "LoadingBanner");
				grid.Children.Add(image);

				border.Content = grid;
				return border;
			});
		}
	}
}
