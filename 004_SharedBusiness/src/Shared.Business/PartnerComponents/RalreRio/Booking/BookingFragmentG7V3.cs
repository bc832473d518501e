/*
 * Supplies the building blocks for the booking home grid: rounded card borders, three cell
 * builders (favourite addresses, the add-address footer and recent-route banners) and static size
 * thresholds. InitializeComponent hooks each builder's LoadDataTemplate into a DataTemplate and
 * passes the page as root. This lets cell bindings reach the page's view model even though each
 * cell's own BindingContext is a list item. OnSizeAllocated uses HomeBook to turn the allocated
 * size into animation dimensions and visibility flags for the fields declared here.
 */
using FFImageLoading.Forms;
using Lottie.Forms;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public partial class BookingFragmentG7V3
    {
        /// <summary>
        /// Assigned in InitializeComponent, where it hosts the recent-route banners through
        /// BindableLayout with RoutesList.DataSet as its items source.
        /// </summary>
        private StackLayout StackLayoutName;
        private readonly StackLayout stackRoutes = new StackLayout();
        /// <summary>
        /// Reset to its Show more content by OnDisappearing and by the transportation tap handler
        /// set in OnBindingContextChanged.
        /// </summary>
        private readonly ContentView btnViewMore = new ContentView();
        /// <summary>
        /// Sized by OnSizeAllocated to a quarter of the width, capped at 100.
        /// </summary>
        private readonly AnimationView lottieAnimationView = new AnimationView();
        private readonly StackLayout stackLayoutAction = new StackLayout();
        private readonly StackLayout stackLayoutPromotion = new StackLayout();
        private double previousHeight;

        /// <summary>
        /// Base white card with a thin light-gray outline. Callers add their own margin, padding
        /// and size.
        /// </summary>
        private static SfBorder Card(double cornerRadius)
        {
            return new SfBorder
            {
                CornerRadius = new Thickness(cornerRadius),
                BackgroundColor = Color.White,
                BorderWidth = 0.5,
                BorderColor = Color.LightGray
            };
        }

        /// <summary>A favourite-address cell's card: as wide as the list's item size.</summary>
        private static SfBorder FavouriteCard(BookingFragmentG7V3 root)
        {
            var border = Card(12);
            // The right margin of 8 separates neighbouring cells in the horizontal favourite list.
            border.Margin = new Thickness(0, 0, 8, 0);
            border.Padding = new Thickness(6, 4, 4, 4);
            // Inside a cell the BindingContext is the address item, so the width binds through the
            // page. The list's ItemSize and FooterSize bind to the same value, so the cells and
            // the footer come out equally wide.
            border.SetBinding(VisualElement.WidthRequestProperty, new Binding("BindingContext.FavouriteAddressVm.ItemSize", source: root));
            return border;
        }

        /// <summary>
        /// Builds one favourite-address cell. Its relative paths Icon, AddressTypeName and Text
        /// resolve against the address item bound to that cell.
        /// </summary>
        private sealed class ve
        {
            internal BookingFragmentG7V3 root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var border = FavouriteCard(root);
                var icon = new JIcon { FontFamily = FontFamilyCore.FontAwesome5Solid, Color = Colors.Primary, FontSize = 16, VerticalTextAlignment = TextAlignment.Center };
                icon.SetBinding(Label.TextProperty, "Icon");
                var name = new Label { FontAttributes = FontAttributes.Bold, FontSize = FontDimen.Medium, TextColor = Color.Black, MaxLines = 1, LineBreakMode = LineBreakMode.TailTruncation };
                name.SetBinding(Label.TextProperty, "AddressTypeName");
                var address = new Label { FontSize = FontDimen.Small, TextColor = Color.Gray, MaxLines = 1, LineBreakMode = LineBreakMode.TailTruncation };
                address.SetBinding(Label.TextProperty, "Text");
                // The icon takes an auto-sized column 0 and the texts take the star column, so
                // long names and addresses are cut off with a trailing ellipsis rather than
                // pushing the icon out.
                var grid = new Grid { ColumnSpacing = 6, VerticalOptions = LayoutOptions.CenterAndExpand };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var texts = new StackLayout { Spacing = 0, Children = { name, address } };
                Grid.SetColumn(texts, 1);
                grid.Children.Add(icon);
                grid.Children.Add(texts);
                border.Content = grid;
                return border;
            }
        }

        /// <summary>
        /// Builds the list footer that offers to add an address. Its text and icon are fixed, and
        /// tapping it runs the page's SelfProperty.FavoriteLocationCommand, the same command the
        /// favourite tab in the bottom bar uses.
        /// </summary>
        private sealed class vf
        {
            internal BookingFragmentG7V3 root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var border = FavouriteCard(root);
                var tap = new TapGestureRecognizer();
                // The footer has no item of its own, so the command is reached through root's
                // BindingContext.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelfProperty.FavoriteLocationCommand", source: root));
                border.GestureRecognizers.Add(tap);
                var icon = new JIcon { FontFamily = FontFamilyCore.FontAwesome5Solid, TextIcon = "\uF055", Color = Colors.Primary, FontSize = 16, VerticalTextAlignment = TextAlignment.Center };
                var label = new Label { Text = Strings.SearchAddAddress, FontAttributes = FontAttributes.Bold, FontSize = FontDimen.Medium, TextColor = Colors.Primary, VerticalOptions = LayoutOptions.CenterAndExpand };
                Grid.SetColumn(label, 1);
                var grid = new Grid { RowSpacing = 0, VerticalOptions = LayoutOptions.CenterAndExpand };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.Children.Add(icon);
                grid.Children.Add(label);
                border.Content = grid;
                return border;
            }
        }

        /// <summary>
        /// Builds one recent-route banner: a 180-high card whose image and route name share a
        /// single grid cell.
        /// </summary>
        private sealed class vg
        {
            internal BookingFragmentG7V3 root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var border = Card(8);
                border.Margin = new Thickness(0, 16, 0, 0);
                border.HeightRequest = 180;
                var banner = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 180 };
                banner.SetBinding(CachedImage.SourceProperty, "Banner");
                // The LoadingBanner image serves as both the loading and the error placeholder, so
                // a failed download still shows a banner.
                banner.SetBinding(CachedImage.LoadingPlaceholderProperty, "LoadingBanner");
                banner.SetBinding(CachedImage.ErrorPlaceholderProperty, "LoadingBanner");
                var name = new Label { FontAttributes = FontAttributes.Bold, FontSize = FontDimen.Medium, TextColor = Color.White, Margin = new Thickness(12, 8), VerticalOptions = LayoutOptions.End };
                name.SetBinding(Label.TextProperty, "RouteName");
                // The name is added after the banner and aligned to the end, so it is drawn over
                // the bottom of the image.
                border.Content = new Grid { Children = { banner, name } };
                return border;
            }
        }
    }

    public static class HomeBook
    {
        /// <summary>
        /// Gives a quarter of the width, for example 360 → 90. OnSizeAllocated caps the result at
        /// 100.
        /// </summary>
        public static double AnimationDimension(double width) => width / 4;

        /// <summary>
        /// The bound is inclusive: a height of 480 shows the element and 479 hides it.
        /// </summary>
        public static bool WhereToGoIsVisible(double height) => height >= 480;

        /// <summary>
        /// Both limits must hold, for example 320 by 640 shows it while 300 by 800 hides it.
        /// </summary>
        public static bool PromoIsVisible(double width, double height) => width >= 320 && height >= 640;
    }

    public static class JalbeTorG7V3Icon
    {
        /// <summary>
        /// Icon glyph for the Show more button content.
        /// </summary>
        public const string Expand = "\uF078";
    }
}
