/*
 * Builds the booking page's view tree in code and supplies a list-item template for address types.
 * The constructor hides the navigation bars and replaces the page content with a single grid that
 * layers the main content, an activity indicator and two of the navigation views. The template
 * helper builds, for each bound item, a rounded white card with an icon and bold type name on top
 * and a one-line gray caption below.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BusinessColors = Shared.Business.Resources.Colors;
using CoreColors = Shared.Core.Resources.Colors;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentSyveTo : MainGrid
    {
        public BookingFragmentSyveTo()
        {
            // Must run first, because it creates the named elements such as ContentMain and
            // NavigationView that the following lines use.
            InitializeComponent();


            NavigationView.IsVisible = false;
            NavBarCustom.IsVisible = false;
            NavBarDefault.IsVisible = false;
            
            // A Grid with no row or column definitions puts every child in the same cell, so later
            // children draw over earlier ones. When shown, the navigation views would overlay the
            // content. NavBarDefault is hidden but not placed in this grid.
            Grid content = new Grid();
            content.Children.Add(ContentMain);
            content.Children.Add(ActiveIndicatorMain);
            content.Children.Add(NavigationView);
            content.Children.Add(NavBarCustom);
            
            // Replacing Content keeps only these four views as the page's visible tree.
            Content = content;
        }

        private DataTemplate CreateAddressTypeItemTemplate()
        {
            // The factory runs for each realized item, so every item gets its own views, and the
            // bindings below resolve against that item's BindingContext.
            return new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    RowSpacing = 0,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Both rows size to content, so the card is only as tall as the header plus the
                // caption.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                StackLayout header = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal
                };
                Grid.SetRow(header, 0);

                Label icon = new Label
                {
                    FontFamily = FontFamilyCore.FontAwesome5Solid,
                    TextColor = CoreColors.Primary,
                    FontSize = 13,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The label uses the FontAwesome solid font, so the bound Icon string is drawn as
                // a glyph.
                icon.SetBinding(Label.TextProperty, "Icon");
                header.Children.Add(icon);

                Label typeName = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = FontDimen.Small,
                    TextColor = Color.Black
                };
                typeName.SetBinding(Label.TextProperty, "AddressTypeName");
                header.Children.Add(typeName);

                grid.Children.Add(header);

                // Limited to one truncated line, like the type name, so long text cannot grow the
                // card's height.
                Label text = new Label
                {
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = FontDimen.Caption,
                    TextColor = BusinessColors.JalbeTorColorGray
                };
                Grid.SetRow(text, 1);
                text.SetBinding(Label.TextProperty, "Text");
                grid.Children.Add(text);

                SfBorder border = new SfBorder
                {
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
            });
        }
    }
}
