/*
 * Builds the whole G7 V2 booking screen in code rather than from markup, as a four-row grid whose
 * parts are added in a fixed order. Each part is made by its own Create method, which places the
 * part in a grid row and binds it to the view model that InitializeComponent installs as
 * BindingContext. Some parts share a row: the destination bar sits over the favourite address
 * list, and the source address bar and the booking button sit over the route list. Children added
 * later draw on top, so the add order also decides which part covers which. Colours and sizes are
 * fixed here, while text, images, commands, list data and some margins come through bindings.
 */
using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;
using Xamarin.Forms.Internals;
using Xamarin.CommunityToolkit.Effects;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.AvatarView;
using Shared.Core.Widget;
using Shared.Core.Behavior;
using Shared.Business.Form;
using CoreResources = Shared.Core.Resources;
using ListView = Syncfusion.ListView.XForms;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmOfG7V2 : MainGrid {
        /// <summary>
        /// Key under which the screen's light grey background colour is stored in its own resource
        /// dictionary, where the AppBackgroundColor property reads it back.
        /// </summary>
        private const string AppBackgroundColorKey = "AppBackgroundColor";

        /// <summary>
        /// Resources must be filled before any code reads AppBackgroundColor, because that property
        /// indexes the dictionary and would throw for a missing key. The view model is created
        /// here, so any code that reads BindingContext has to run after this method.
        /// </summary>
        private void InitializeComponent() {
            Resources = new ResourceDictionary {
                { AppBackgroundColorKey, Color.FromRgb(240, 242, 246) }
            };
            InputTransparent = true;
            BackgroundColor = AppBackgroundColor;
            RowSpacing = 0;
            CascadeInputTransparent = false;
            BindingContext = new BookingConfirmOfG7V2ViewModel();

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            Children.Add(CreateHeader());
            Children.Add(CreateFavouriteAddressList());
            Children.Add(CreateDestinationBar());
            Children.Add(CreateRoutesView());
            Children.Add(CreateBottomMenu());
            Children.Add(CreateSourceAddressBar());
            Children.Add(CreateBookingButton());
        }

        /// <summary>
        /// Reads the colour stored by InitializeComponent; used for the page background, the map
        /// search pill, the menu divider and the booking button's outer ring.
        /// </summary>
        private Color AppBackgroundColor => (Color)Resources[AppBackgroundColorKey];

        /// <summary>
        /// Primary-coloured banner in row 0 with the logo on the left and the user's name and
        /// avatar on the right.
        /// </summary>
        private View CreateHeader() {
            var header = new Grid { BackgroundColor = CoreResources.Colors.Primary };
            Grid.SetRow(header, 0);
            // Top padding comes from the view model through SelfProperty.PaddingTop, not from a
            // fixed value.
            header.SetBinding(Layout.PaddingProperty, "SelfProperty.PaddingTop");

            // The 48-unit bottom padding leaves room for the destination bar, whose negative top
            // margin pulls it up over the lower edge of this banner.
            var headerContent = new Grid {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(8, 8, 8, 48)
            };
            headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var logo = new JImage {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Size, tint, source and visibility of the logo all come from LogoViewModel, so the
            // logo can be hidden or resized without touching this layout.
            logo.SetBinding(VisualElement.WidthRequestProperty, "SelfProperty.LogoViewModel.WidthRequest");
            logo.SetBinding(VisualElement.HeightRequestProperty, "SelfProperty.LogoViewModel.HeightRequest");
            logo.SetBinding(JImage.TintColorProperty, "SelfProperty.LogoViewModel.TintColor");
            Grid.SetColumn(logo, 0);
            logo.SetBinding(Image.SourceProperty, "SelfProperty.LogoViewModel.Source");
            logo.SetBinding(VisualElement.IsVisibleProperty, "SelfProperty.LogoViewModel.IsVisible");
            headerContent.Children.Add(logo);

            // Column 0 sizes to the name labels and column 1 is a fixed 56 units, matching the
            // avatar's width.
            var userInfo = new Grid { HorizontalOptions = LayoutOptions.EndAndExpand };
            Grid.SetColumn(userInfo, 1);
            userInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            userInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(56) });
            // The tap recognizer sits on the whole user block, so tapping either the names or the
            // avatar runs AvatarViewModel.Command.
            var avatarTap = new TapGestureRecognizer();
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AvatarViewModel.Command");
            userInfo.GestureRecognizers.Add(avatarTap);

            var nameStack = new StackLayout {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };
            var titleLabel = new Label {
                FontSize = CoreResources.FontDimen.Medium,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Italic,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Color.White
            };
            titleLabel.SetBinding(Label.TextProperty, "SelfProperty.AvatarViewModel.Title");
            nameStack.Children.Add(titleLabel);

            var fullNameLabel = new Label {
                FontSize = CoreResources.FontDimen.Medium,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            };
            fullNameLabel.SetBinding(Label.TextProperty, "SelfProperty.AvatarViewModel.FullName");
            nameStack.Children.Add(fullNameLabel);
            userInfo.Children.Add(nameStack);

            // A 56 by 56 avatar with a corner radius of 28, half its size, so it draws as a
            // circle.
            var avatar = new SfAvatarView {
                ContentType = ContentType.Custom,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 56,
                CornerRadius = new Thickness(28),
                WidthRequest = 56
            };
            Grid.SetColumn(avatar, 1);
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "SelfProperty.AvatarViewModel.UriPhoto");
            userInfo.Children.Add(avatar);

            headerContent.Children.Add(userInfo);
            header.Children.Add(headerContent);
            return header;
        }

        /// <summary>
        /// Horizontal strip of favourite addresses in row 1, ending with a footer item that adds an
        /// address.
        /// </summary>
        private View CreateFavouriteAddressList() {
            // The 48-unit top padding starts the items below the part of the destination bar that
            // sits in this row. With SelectionMode None, a tap only fires TapCommand and leaves no
            // selected item.
            var favouriteAddressList = new ListView.SfListView {
                Padding = new Thickness(0, 48, 0, 0),
                IsScrollBarVisible = false,
                Orientation = ListView.Orientation.Horizontal,
                SelectionMode = ListView.SelectionMode.None,
                Margin = new Thickness(8, 0),
                HeightRequest = 56,
                SelectionGesture = ListView.TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent
            };
            Grid.SetRow(favouriteAddressList, 1);
            // FooterSize and ItemSize share one binding, so in this horizontal list the
            // add-address footer is always as wide as each address item.
            favouriteAddressList.SetBinding(ListView.SfListView.FooterSizeProperty, "FavouriteAddressVm.ItemSize");
            favouriteAddressList.SetBinding(ListView.SfListView.TapCommandProperty, "FavouriteAddressVm.TapCommand");
            favouriteAddressList.SetBinding(ListView.SfListView.ItemsSourceProperty, "FavouriteAddressVm.DataSet");
            favouriteAddressList.SetBinding(ListView.SfListView.ItemSizeProperty, "FavouriteAddressVm.ItemSize");

            // LoadTemplate is set through IDataTemplate to the LoadDataTemplate method of an rz
            // instance, which builds each address item with FavouriteAddressCell.
            var itemTemplate = new DataTemplate();
            ((IDataTemplate)itemTemplate).LoadTemplate = new rz {
                root = this,
                parentValues = new object[] { itemTemplate, favouriteAddressList, this }
            }.LoadDataTemplate;
            favouriteAddressList.ItemTemplate = itemTemplate;

            // The footer is built the same way through sa, which returns AddAddressCell.
            var footerTemplate = new DataTemplate();
            ((IDataTemplate)footerTemplate).LoadTemplate = new sa {
                root = this,
                parentValues = new object[] { footerTemplate, favouriteAddressList, this }
            }.LoadDataTemplate;
            favouriteAddressList.FooterTemplate = footerTemplate;

            return favouriteAddressList;
        }

        /// <summary>
        /// White rounded bar that opens destination selection. It sits in row 1 and is raised by a
        /// margin of -28, so half of its 56-unit height overlaps the header.
        /// </summary>
        private View CreateDestinationBar() {
            var destinationBorder = new SfBorder {
                BackgroundColor = Color.White,
                HeightRequest = 56,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(16, -28, 16, 0),
                CornerRadius = new Thickness(16),
                BorderWidth = 0.5,
                BorderColor = Color.LightGray
            };
            Grid.SetRow(destinationBorder, 1);
            ShadowEffect.SetColor(destinationBorder, Color.Black);
            ShadowEffect.SetRadius(destinationBorder, 16);
            var destinationTap = new TapGestureRecognizer();
            // The tap recognizer covers the whole bar, including the map search pill on the right,
            // so every tap inside runs Property.DstAddressVm.Command.
            destinationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DstAddressVm.Command");
            destinationBorder.GestureRecognizers.Add(destinationTap);

            // Three columns: the flag icon (Auto), the prompt label taking the remaining width
            // (Star), and the map search pill (Auto).
            var destinationContent = new Grid {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(8, 0)
            };
            destinationContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            destinationContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            destinationContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var flagImage = new Image {
                Source = "gis_flag_b",
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            destinationContent.Children.Add(flagImage);

            var whereToGoLabel = new Label {
                Text = CoreResources.Strings.WhereToGo,
                FontSize = CoreResources.FontDimen.MediumMinus,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(whereToGoLabel, 1);
            destinationContent.Children.Add(whereToGoLabel);

            // The pill uses the page background colour to stand out from the white bar. Its two
            // labels are a single line each and are cut at the tail when space runs out.
            var mapSearchBorder = new SfBorder {
                BackgroundColor = AppBackgroundColor,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                BorderWidth = 0,
                Padding = new Thickness(8, 8),
                BorderColor = Color.Transparent
            };
            Grid.SetColumn(mapSearchBorder, 2);

            var mapSearchStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            mapSearchStack.Children.Add(new Label {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF3C5",
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            mapSearchStack.Children.Add(new Label {
                Text = CoreResources.Strings.BookSearchMapsAddress,
                FontSize = CoreResources.FontDimen.MediumMinus,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            mapSearchBorder.Content = mapSearchStack;
            destinationContent.Children.Add(mapSearchBorder);

            destinationBorder.Content = destinationContent;
            return destinationBorder;
        }

        /// <summary>
        /// Row 2 scroll area holding the bindable list of routes. The source bar and booking button
        /// are later drawn over its lower part.
        /// </summary>
        private View CreateRoutesView() {
            var routesScroll = new ScrollView { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(routesScroll, 2);

            // On Android the list ends with 100 units of empty padding; on other platforms it has
            // none.
            var routesContainer = new StackLayout {
                Spacing = 0,
                Padding = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 100) : new Thickness(0)
            };

            // Kept in a field so the rest of the class can reach the routes layout after it is
            // built.
            StackLayoutName = new StackLayout {
                Padding = new Thickness(16, 0),
                Spacing = 0
            };
            // BindableLayout makes one child per item in RoutesList.DataSet and rebuilds the
            // children when the bound source changes.
            StackLayoutName.SetBinding(BindableLayout.ItemsSourceProperty, "RoutesList.DataSet");

            // Each route child comes from sb.LoadDataTemplate, which returns RouteCell.
            var routeTemplate = new DataTemplate();
            ((IDataTemplate)routeTemplate).LoadTemplate = new sb {
                root = this,
                parentValues = new object[] { routeTemplate, StackLayoutName, routesContainer, routesScroll, this }
            }.LoadDataTemplate;
            BindableLayout.SetItemTemplate(StackLayoutName, routeTemplate);

            // A StackLayout has no tap event of its own, so taps on route items are routed through
            // this behavior to RoutesList.TapItemCommand.
            var routeTappedBehavior = new StackLayoutItemTappedBehavior();
            routeTappedBehavior.SetBinding(StackLayoutItemTappedBehavior.CommandProperty, "RoutesList.TapItemCommand");
            StackLayoutName.Behaviors.Add(routeTappedBehavior);

            routesContainer.Children.Add(StackLayoutName);
            routesScroll.Content = routesContainer;
            return routesScroll;
        }

        /// <summary>
        /// Row 3 bottom bar: a 1-unit divider followed by a white five-column menu.
        /// </summary>
        private View CreateBottomMenu() {
            var bottomBar = new Grid {
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(bottomBar, 3);
            // The bottom padding is bound to SelfProperty.PaddingBottom, like the header's top
            // padding.
            bottomBar.SetBinding(Layout.PaddingProperty, "SelfProperty.PaddingBottom");

            // The divider and the menu share the grid's single cell. The menu's 1-unit top margin
            // leaves this 1-unit divider showing above it.
            bottomBar.Children.Add(new HDivider {
                BackgroundColor = AppBackgroundColor,
                HeightRequest = 1
            });

            // The -5 bottom margin lets the white menu reach 5 units past the bar's lower edge.
            var menu = new Grid {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, 1, 0, -5),
                BackgroundColor = Color.White
            };
            menu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            menu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // Column 2 is a fixed 64-unit gap that gets no item, so the four items sit two on each
            // side of it.
            menu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
            menu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            menu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // The Home item is drawn in the primary colour and its command path is null, so it
            // gets no tap recognizer. The other items use the inactive menu colour.
            menu.Children.Add(CreateMenuItem(0, CoreResources.Colors.Primary, "\uE902",
                CoreResources.FontFamilyCore.FontJalbeTorLight, CoreResources.Strings.HomeDashboard, null));

            menu.Children.Add(CreateMenuItem(1, Shared.Business.Resources.Colors.JalbeTorMenuInActive, "\uF3C5",
                CoreResources.FontFamilyCore.FontAwesome5ProLight, CoreResources.Strings.FavoriteLocationDashboard,
                "SelfProperty.FavoriteLocationCommand"));

            // The promotion item binds to ConfirmBookingProperty rather than SelfProperty, and
            // also gets a badge number from the same view model.
            var promotionItem = CreateMenuItem(3, Shared.Business.Resources.Colors.JalbeTorMenuInActive, "\uE903",
                CoreResources.FontFamilyCore.FontJalbeTorLight, CoreResources.Strings.HomePromotionTitle,
                "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionItem.SetBinding(TabItemHeaderContent.BadgeNumberProperty, "ConfirmBookingProperty.PromotionViewModel.BadgeNumber");
            menu.Children.Add(promotionItem);

            menu.Children.Add(CreateMenuItem(4, Shared.Business.Resources.Colors.JalbeTorMenuInActive, "\uF007",
                CoreResources.FontFamilyCore.FontAwesome5ProLight, CoreResources.Strings.UserDashboard,
                "SelfProperty.AccountCommand"));

            bottomBar.Children.Add(menu);
            return bottomBar;
        }

        /// <summary>
        /// Builds one menu cell in the given grid column, with icon and text in the same colour and
        /// a 16-unit icon.
        /// </summary>
        private static TabItemHeaderContent CreateMenuItem(int column, Color color, string iconText, string iconFontFamily, string text, string commandPath) {
            var item = new TabItemHeaderContent { VerticalOptions = LayoutOptions.CenterAndExpand };
            Grid.SetColumn(item, column);
            item.SetValue(TabItemHeaderContent.IconColorProperty, color);
            item.SetValue(TabItemHeaderContent.IconTextProperty, iconText);
            item.SetValue(TabItemHeaderContent.TextColorProperty, color);
            item.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            item.SetValue(TabItemHeaderContent.IconFontFamilyProperty, iconFontFamily);
            item.SetValue(TabItemHeaderContent.TextProperty, text);
            // A null commandPath leaves the item without a tap recognizer, so tapping it does
            // nothing.
            if (commandPath != null) {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
                item.GestureRecognizers.Add(tap);
            }
            return item;
        }

        /// <summary>
        /// Primary-coloured pill showing the pickup address, with a downward pointer under it. It
        /// is laid over the bottom of row 2, above the route list.
        /// </summary>
        private View CreateSourceAddressBar() {
            var sourceArea = new Grid {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(8, 8, 8, 20)
            };
            // The area has two Auto rows: row 0 holds the pill and row 1 holds the pointer icon.
            Grid.SetRow(sourceArea, 2);
            sourceArea.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            sourceArea.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var sourceBorder = new SfBorder {
                BackgroundColor = CoreResources.Colors.Primary,
                Padding = new Thickness(10, 10),
                CornerRadius = new Thickness(16),
                BorderWidth = 0
            };
            // A tap anywhere on the pill runs Property.SrcAddressVm.Command.
            var sourceTap = new TapGestureRecognizer();
            sourceTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.SrcAddressVm.Command");
            sourceBorder.GestureRecognizers.Add(sourceTap);

            var sourceContent = new Grid {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0)
            };
            sourceContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            sourceContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // The text is built as bold title, then ": ", then a span bound to
            // Property.SrcAddressVm.Text. It stays on one line and is cut at the tail.
            var sourceText = new FormattedString();
            sourceText.Spans.Add(new Span {
                Text = CoreResources.Strings.FromAddressTitle,
                FontAttributes = FontAttributes.Bold
            });
            sourceText.Spans.Add(new Span { Text = ": " });
            var sourceAddressSpan = new Span();
            sourceAddressSpan.SetBinding(Span.TextProperty, "Property.SrcAddressVm.Text");
            sourceText.Spans.Add(sourceAddressSpan);

            var sourceLabel = new Label {
                FontSize = CoreResources.FontDimen.SmallPlus,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Color.White,
                FormattedText = sourceText
            };
            sourceContent.Children.Add(sourceLabel);

            // Current-location button in the Auto column on the right. It sits inside the pill but
            // has its own recognizer.
            var currentLocation = new Grid {
                Padding = new Thickness(10, 5),
                Margin = new Thickness(0)
            };
            Grid.SetColumn(currentLocation, 1);
            var currentLocationTap = new TapGestureRecognizer();
            // This path has no prefix, so it binds GetCurrentLocationCommand directly on the view
            // model.
            currentLocationTap.SetBinding(TapGestureRecognizer.CommandProperty, "GetCurrentLocationCommand");
            currentLocation.GestureRecognizers.Add(currentLocationTap);
            currentLocation.Children.Add(new Label {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF601",
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            sourceContent.Children.Add(currentLocation);

            sourceBorder.Content = sourceContent;
            sourceArea.Children.Add(sourceBorder);

            // Rotated 180 degrees, the icon points down. Its -10 top margin pulls it up to overlap
            // the pill's lower edge.
            var pointerIcon = new JIcon {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome6Solid,
                TextIcon = "\uF2EC",
                Margin = new Thickness(0, -10, 0, 0),
                Color = CoreResources.Colors.Primary,
                Rotation = 180,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(pointerIcon, 1);
            sourceArea.Children.Add(pointerIcon);

            return sourceArea;
        }

        /// <summary>
        /// Round booking button, also laid over row 2, whose position comes from a bound margin.
        /// </summary>
        private View CreateBookingButton() {
            var bookingArea = new Grid {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                WidthRequest = 100,
                ColumnSpacing = 0
            };
            Grid.SetRow(bookingArea, 2);
            // SelfProperty.MarginFastBook controls where the button sits within row 2.
            bookingArea.SetBinding(View.MarginProperty, "SelfProperty.MarginFastBook");

            // The outer ring is 60 by 60 with a corner radius of 30, in the page background
            // colour. Its 2-unit padding shows as a light edge around the 56-unit inner circle,
            // and the tap recognizer lives on this ring.
            var outerBorder = new SfBorder {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(2),
                BorderColor = Color.Transparent,
                CornerRadius = new Thickness(30),
                Margin = new Thickness(0, 0, 0, 5),
                HeightRequest = 60,
                WidthRequest = 60,
                BackgroundColor = AppBackgroundColor
            };
            var bookingTap = new TapGestureRecognizer();
            bookingTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            outerBorder.GestureRecognizers.Add(bookingTap);

            // Inner circle of 56 units with a corner radius of 28, filled and bordered in the
            // primary colour.
            var innerBorder = new SfBorder {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0),
                BorderColor = CoreResources.Colors.Primary,
                CornerRadius = new Thickness(28),
                HeightRequest = 56,
                WidthRequest = 56,
                BackgroundColor = CoreResources.Colors.Primary
            };

            var bookingIcon = new JImage {
                Source = CoreResources.Images.IcUserHandUp,
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The hand icon is tinted white so it shows on the primary-coloured circle.
            bookingIcon.SetValue(JImage.TintColorProperty, Color.White);

            innerBorder.Content = bookingIcon;
            outerBorder.Content = innerBorder;
            bookingArea.Children.Add(outerBorder);
            return bookingArea;
        }
    }
}
