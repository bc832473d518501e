/*
 * Builds the whole booking fragment in code. It has a header, a body with search, favourites,
 * routes and scrolling content, and a footer tab bar placed in the body's row on top of it.
 */
using FFImageLoading.Forms;
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Core.Converter;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using CoreColors = Shared.Core.Resources.Colors;
using BusinessColors = Shared.Business.Resources.Colors;
using Strings = Shared.Core.Resources.Strings;
using FontDimen = Shared.Core.Resources.FontDimen;
using FontFamilyCore = Shared.Core.Resources.FontFamilyCore;
using StackLayoutItemTappedBehavior = Shared.Core.Behavior.StackLayoutItemTappedBehavior;
using SfListViewBehaviors = Shared.Core.Behavior.SfListViewBehaviors;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentSyveTo : MainGrid
    {
        public BookingFragmentSyveTo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resources are registered first because the next lines read them back. BindingContext is
        /// a new view model that the page-level bindings below resolve against.
        /// </summary>
        private void InitializeComponent()
        {
            var listNotEmptyConverter = new ListNotEmptyConverter();
            Resources = new ResourceDictionary();
            Resources.Add("AppBackgroundColor", Color.FromRgb(240, 242, 246));
            Resources.Add("ListNotEmptyConverter", listNotEmptyConverter);
            Resources.Add("StringNotEmptyConverter", new StringNotEmptyConverter());
            var appBackgroundColor = (Color)Resources["AppBackgroundColor"];

            BackgroundColor = appBackgroundColor;
            SetValue(NavigationPage.HasNavigationBarProperty, false);
            BindingContext = new BookingFragmentSyveToViewModel();

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header: logo, greeting and avatar
            var headerGrid = new Grid { BackgroundColor = CoreColors.BookingFragmentBackground };
            Grid.SetRow(headerGrid, 0);
            headerGrid.SetBinding(Layout.PaddingProperty, "PaddingTop");

            var headerContent = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(8, 8, 8, 48)
            };
            headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var logoImage = new JImage
            {
                Margin = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            logoImage.SetBinding(VisualElement.WidthRequestProperty, "SelfProperty.LogoViewModel.WidthRequest");
            logoImage.SetBinding(VisualElement.HeightRequestProperty, "SelfProperty.LogoViewModel.HeightRequest");
            logoImage.SetBinding(JImage.TintColorProperty, "SelfProperty.LogoViewModel.TintColor");
            Grid.SetColumn(logoImage, 0);
            logoImage.SetBinding(Image.SourceProperty, "SelfProperty.LogoViewModel.Source");
            logoImage.SetBinding(VisualElement.IsVisibleProperty, "SelfProperty.LogoViewModel.IsVisible");
            headerContent.Children.Add(logoImage);

            var userGrid = new Grid { HorizontalOptions = LayoutOptions.EndAndExpand };
            Grid.SetColumn(userGrid, 1);
            userGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            userGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            userGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            userGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(56) });
            var avatarTap = new TapGestureRecognizer();
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AvatarViewModel.Command");
            userGrid.GestureRecognizers.Add(avatarTap);

            var greetingLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };
            Grid.SetColumn(greetingLayout, 0);
            Grid.SetRow(greetingLayout, 1);

            var welcomeLabel = new Label
            {
                FontSize = FontDimen.Medium,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Italic,
                VerticalTextAlignment = TextAlignment.End,
                Text = Strings.WellComeTitle,
                TextColor = Color.White
            };
            greetingLayout.Children.Add(welcomeLabel);

            var fullNameLabel = new Label
            {
                FontSize = FontDimen.Medium,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            };
            fullNameLabel.SetBinding(Label.TextProperty, "SelfProperty.AvatarViewModel.FullName");
            greetingLayout.Children.Add(fullNameLabel);
            userGrid.Children.Add(greetingLayout);

            var avatarView = new SfAvatarView
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 56,
                WidthRequest = 56
            };
            Grid.SetRow(avatarView, 1);
            Grid.SetColumn(avatarView, 1);
            avatarView.SetValue(SfAvatarView.ContentTypeProperty, ContentType.Custom);
            avatarView.SetBinding(SfAvatarView.ImageSourceProperty, "SelfProperty.AvatarViewModel.UriPhoto");
            avatarView.SetValue(SfBorder.BorderColorProperty, Color.Transparent);
            avatarView.SetValue(SfAvatarView.CornerRadiusProperty, new Thickness(28));
            userGrid.Children.Add(avatarView);

            headerContent.Children.Add(userGrid);
            headerGrid.Children.Add(headerContent);
            rootGrid.Children.Add(headerGrid);

            // Body
            var bodyGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = BusinessColors.BgLightBlue
            };
            Grid.SetRow(bodyGrid, 1);
            bodyGrid.SetBinding(Layout.PaddingProperty, "PaddingBottom");
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Destination search box
            var searchBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                HeightRequest = 56,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(16, -28, 16, 0),
                CornerRadius = new Thickness(16),
                BorderWidth = 0.5,
                BorderColor = Color.LightGray
            };
            Grid.SetRow(searchBorder, 0);
            searchBorder.SetValue(ShadowEffect.ColorProperty, Color.Black);
            searchBorder.SetValue(ShadowEffect.RadiusProperty, 16d);
            var searchTap = new TapGestureRecognizer();
            searchTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DstAddressVm.Command");
            searchBorder.GestureRecognizers.Add(searchTap);

            var searchGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(8, 0)
            };
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var flagImage = new Image
            {
                Source = "gis_flag_b",
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            searchGrid.Children.Add(flagImage);

            var whereToGoLabel = new Label
            {
                Text = Strings.WhereToGo,
                FontSize = FontDimen.MediumMinus,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(whereToGoLabel, 1);
            searchGrid.Children.Add(whereToGoLabel);

            var mapBorder = new SfBorder
            {
                BackgroundColor = appBackgroundColor,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                BorderWidth = 0,
                Padding = new Thickness(8, 8),
                BorderColor = Color.Transparent
            };
            Grid.SetColumn(mapBorder, 2);

            var mapLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            var mapIconLabel = new Label
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF3C5",
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            mapLayout.Children.Add(mapIconLabel);
            var mapTextLabel = new Label
            {
                Text = Strings.BookSearchMapsAddress,
                FontSize = FontDimen.MediumMinus,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            mapLayout.Children.Add(mapTextLabel);
            mapBorder.Content = mapLayout;
            searchGrid.Children.Add(mapBorder);
            searchBorder.Content = searchGrid;
            bodyGrid.Children.Add(searchBorder);

            // Favourite addresses
            var favouriteListView = new SfListView
            {
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                Margin = new Thickness(8, 0),
                HeightRequest = 56,
                SelectionGesture = Syncfusion.ListView.XForms.TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent
            };
            Grid.SetRow(favouriteListView, 1);
            favouriteListView.SetValue(Layout.PaddingProperty, new Thickness(0, 10, 0, 0));
            favouriteListView.SetBinding(SfListView.FooterSizeProperty, "FavouriteAddressVm.ItemSize");
            favouriteListView.SetBinding(SfListView.TapCommandProperty, "FavouriteAddressVm.TapCommand");
            favouriteListView.SetBinding(SfListView.ItemsSourceProperty, "FavouriteAddressVm.DataSet");
            favouriteListView.SetBinding(SfListView.ItemSizeProperty, "FavouriteAddressVm.ItemSize");
            favouriteListView.ItemTemplate = new DataTemplate(LoadFavouriteAddressTemplate);
            favouriteListView.FooterTemplate = new DataTemplate(LoadFavouriteAddressFooterTemplate);
            bodyGrid.Children.Add(favouriteListView);

            // Routes
            StackLayoutName = new StackLayout
            {
                IsVisible = false,
                Padding = new Thickness(16, 0),
                Spacing = 0
            };
            Grid.SetRow(StackLayoutName, 2);
            StackLayoutName.SetBinding(BindableLayout.ItemsSourceProperty, "RoutesList.DataSet");
            BindableLayout.SetItemTemplate(StackLayoutName, new DataTemplate(LoadRouteTemplate));
            var routeTappedBehavior = new StackLayoutItemTappedBehavior();
            routeTappedBehavior.SetBinding(StackLayoutItemTappedBehavior.CommandProperty, "RoutesList.TapItemCommand");
            StackLayoutName.Behaviors.Add(routeTappedBehavior);
            bodyGrid.Children.Add(StackLayoutName);

            // Scrollable content
            var contentScrollView = new ScrollView
            {
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0, 0, 0, 50)
            };
            Grid.SetRow(contentScrollView, 3);

            var contentLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 10)
            };

            // Recommend slides
            var recommendLayout = new StackLayout();
            recommendLayout.SetBinding(VisualElement.IsVisibleProperty, "RecommendSlide.IsVisible");

            RecommendCarouselView = new CarouselView
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never
            };
            RecommendCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "RecommendSlide.DataSet");
            RecommendCarouselView.SetBinding(VisualElement.HeightRequestProperty, "RecommendSlide.CarouselHeight");
            RecommendCarouselView.SetBinding(VisualElement.WidthRequestProperty, "RecommendSlide.CarouselWidth");
            RecommendCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "RecommendSlide.OnPositionChangedCommand");
            RecommendCarouselView.ItemTemplate = new DataTemplate(LoadRecommendSlideTemplate);
            recommendLayout.Children.Add(RecommendCarouselView);

            IndicatorView = new IndicatorView
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = CoreColors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };
            RecommendCarouselView.IndicatorView = IndicatorView;
            recommendLayout.Children.Add(IndicatorView);
            contentLayout.Children.Add(recommendLayout);

            // Advertise slides
            var advertiseLayout = new StackLayout();
            advertiseLayout.SetBinding(VisualElement.IsVisibleProperty, "AdvertiseSlide.IsVisible");

            AdvertiseCarouselView = new CarouselView
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never
            };
            AdvertiseCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "AdvertiseSlide.OnPositionChangedCommand");
            AdvertiseCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "AdvertiseSlide.DataSet");
            AdvertiseCarouselView.SetBinding(VisualElement.WidthRequestProperty, "AdvertiseSlide.CarouselWidth");
            AdvertiseCarouselView.SetBinding(VisualElement.HeightRequestProperty, "AdvertiseSlide.CarouselHeight");
            AdvertiseCarouselView.ItemTemplate = new DataTemplate(LoadAdvertiseSlideTemplate);
            advertiseLayout.Children.Add(AdvertiseCarouselView);

            IndicatorView2 = new IndicatorView
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = CoreColors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };
            AdvertiseCarouselView.IndicatorView = IndicatorView2;
            advertiseLayout.Children.Add(IndicatorView2);
            contentLayout.Children.Add(advertiseLayout);

            // Promotion highlights
            var promotionLayout = new StackLayout();
            promotionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("PromotionHighLightList.DataSet", converter: listNotEmptyConverter));

            var bonusTitleLabel = new Label
            {
                Text = Strings.BonusTitle,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0),
                TextColor = BusinessColors.TextColorDark,
                FontSize = FontDimen.MediumPlus,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            promotionLayout.Children.Add(bonusTitleLabel);

            var promotionListView = new SfListView
            {
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                Margin = new Thickness(10, 0, 0, 10),
                SelectionGesture = Syncfusion.ListView.XForms.TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent
            };
            promotionListView.SetBinding(VisualElement.HeightRequestProperty, "PromotionHighLightList.HeightRequest");
            promotionListView.SetBinding(SfListView.TapCommandProperty, "PromotionHighLightList.TapCommand");
            promotionListView.SetBinding(SfListView.ItemsSourceProperty, "PromotionHighLightList.DataSet");
            promotionListView.SetBinding(SfListView.ItemSizeProperty, "PromotionHighLightList.ItemSize");
            promotionListView.Behaviors.Add(new SfListViewBehaviors());
            promotionListView.ItemTemplate = new DataTemplate(LoadPromotionHighLightTemplate);
            promotionLayout.Children.Add(promotionListView);
            contentLayout.Children.Add(promotionLayout);

            // Dashboard bonus
            var campaignTitleLabel = new Label
            {
                Padding = new Thickness(10, 8),
                Text = Strings.PromoteCampaignTitle,
                FontAttributes = FontAttributes.Bold,
                TextColor = BusinessColors.TextColorDark,
                FontSize = FontDimen.Medium,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            campaignTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardBonus.DataSet", converter: listNotEmptyConverter));
            contentLayout.Children.Add(campaignTitleLabel);

            var bonusScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Horizontal
            };
            bonusScrollView.SetBinding(VisualElement.HeightRequestProperty, "DashboardBonus.ItemSize");
            bonusScrollView.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardBonus.DataSet", converter: listNotEmptyConverter));

            var bonusLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 0, 0),
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            };
            bonusLayout.SetBinding(BindableLayout.ItemsSourceProperty, "DashboardBonus.DataSet");
            BindableLayout.SetItemTemplate(bonusLayout, new DataTemplate(LoadDashboardBonusTemplate));
            bonusScrollView.Content = bonusLayout;
            contentLayout.Children.Add(bonusScrollView);

            // Extra content views
            var contentViewLayout = new StackLayout
            {
                Spacing = 5,
                Orientation = StackOrientation.Vertical
            };
            contentViewLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ContentViewList");
            BindableLayout.SetItemTemplate(contentViewLayout, new DataTemplate(LoadContentViewTemplate));
            contentLayout.Children.Add(contentViewLayout);

            contentScrollView.Content = contentLayout;
            bodyGrid.Children.Add(contentScrollView);
            rootGrid.Children.Add(bodyGrid);

            // Footer: tab bar and quick booking
            var footerGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(footerGrid, 1);
            footerGrid.SetBinding(Layout.PaddingProperty, "PaddingBottom");

            var tabBarGrid = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(tabBarGrid, 1);

            var divider = new HDivider
            {
                BackgroundColor = appBackgroundColor,
                HeightRequest = 1
            };
            tabBarGrid.Children.Add(divider);

            var tabsGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, 1, 0, -5),
                BackgroundColor = Color.White
            };
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var homeTab = new TabItemHeaderContent { VerticalOptions = LayoutOptions.CenterAndExpand };
            Grid.SetColumn(homeTab, 0);
            homeTab.SetValue(TabItemHeaderContent.IconColorProperty, CoreColors.Primary);
            homeTab.SetValue(TabItemHeaderContent.IconTextProperty, "\uE902");
            homeTab.SetValue(TabItemHeaderContent.TextColorProperty, CoreColors.Primary);
            homeTab.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            homeTab.SetValue(TabItemHeaderContent.IconFontFamilyProperty, FontFamilyCore.FontJalbeTorLight);
            homeTab.SetValue(TabItemHeaderContent.TextProperty, Strings.HomeDashboard);
            tabsGrid.Children.Add(homeTab);

            var favoriteTab = new TabItemHeaderContent { VerticalOptions = LayoutOptions.CenterAndExpand };
            Grid.SetColumn(favoriteTab, 1);
            favoriteTab.SetValue(TabItemHeaderContent.IconColorProperty, BusinessColors.JalbeTorMenuInActive);
            favoriteTab.SetValue(TabItemHeaderContent.IconTextProperty, "\uF3C5");
            favoriteTab.SetValue(TabItemHeaderContent.TextColorProperty, BusinessColors.JalbeTorMenuInActive);
            favoriteTab.SetValue(TabItemHeaderContent.IconFontFamilyProperty, FontFamilyCore.FontAwesome5ProLight);
            favoriteTab.SetValue(TabItemHeaderContent.TextProperty, Strings.FavoriteLocationDashboard);
            favoriteTab.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            var favoriteTap = new TapGestureRecognizer();
            favoriteTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.FavoriteLocationCommand");
            favoriteTab.GestureRecognizers.Add(favoriteTap);
            tabsGrid.Children.Add(favoriteTab);

            var promotionTab = new TabItemHeaderContent { VerticalOptions = LayoutOptions.CenterAndExpand };
            Grid.SetColumn(promotionTab, 3);
            promotionTab.SetValue(TabItemHeaderContent.IconColorProperty, BusinessColors.JalbeTorMenuInActive);
            promotionTab.SetValue(TabItemHeaderContent.IconTextProperty, "\uE903");
            promotionTab.SetValue(TabItemHeaderContent.TextColorProperty, BusinessColors.JalbeTorMenuInActive);
            promotionTab.SetValue(TabItemHeaderContent.IconFontFamilyProperty, FontFamilyCore.FontJalbeTorLight);
            promotionTab.SetValue(TabItemHeaderContent.TextProperty, Strings.HomePromotionTitle);
            promotionTab.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            promotionTab.SetBinding(TabItemHeaderContent.BadgeNumberProperty, "ConfirmBookingProperty.PromotionViewModel.BadgeNumber");
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionTab.GestureRecognizers.Add(promotionTap);
            tabsGrid.Children.Add(promotionTab);

            var accountTab = new TabItemHeaderContent { VerticalOptions = LayoutOptions.CenterAndExpand };
            Grid.SetColumn(accountTab, 4);
            accountTab.SetValue(TabItemHeaderContent.IconColorProperty, BusinessColors.JalbeTorMenuInActive);
            accountTab.SetValue(TabItemHeaderContent.IconTextProperty, "\uF007");
            accountTab.SetValue(TabItemHeaderContent.TextColorProperty, BusinessColors.JalbeTorMenuInActive);
            accountTab.SetValue(TabItemHeaderContent.IconFontFamilyProperty, FontFamilyCore.FontAwesome5ProLight);
            accountTab.SetValue(TabItemHeaderContent.TextProperty, Strings.UserDashboard);
            accountTab.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            var accountTap = new TapGestureRecognizer();
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AccountCommand");
            accountTab.GestureRecognizers.Add(accountTap);
            tabsGrid.Children.Add(accountTab);

            tabBarGrid.Children.Add(tabsGrid);
            footerGrid.Children.Add(tabBarGrid);

            // Quick booking bubble
            var bookCarGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(8, 8, 8, 20)
            };
            Grid.SetRow(bookCarGrid, 0);
            bookCarGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookCarGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var bookCarTap = new TapGestureRecognizer();
            bookCarTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DstAddressVm.Command");
            bookCarGrid.GestureRecognizers.Add(bookCarTap);

            var bookCarBorder = new SfBorder
            {
                BackgroundColor = CoreColors.BookFast,
                Padding = new Thickness(10, 10),
                CornerRadius = new Thickness(16),
                BorderWidth = 0
            };
            var bookCarContent = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0)
            };
            bookCarContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var bookCarLabel = new Label
            {
                FontSize = FontDimen.SmallPlus,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = Strings.BookCar,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            };
            bookCarContent.Children.Add(bookCarLabel);
            bookCarBorder.Content = bookCarContent;
            bookCarGrid.Children.Add(bookCarBorder);

            var bookCarArrow = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome6Solid,
                TextIcon = "\uF2EC",
                Margin = new Thickness(0, -10, 0, 0),
                Color = CoreColors.BookFast,
                Rotation = 180,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(bookCarArrow, 1);
            bookCarGrid.Children.Add(bookCarArrow);
            footerGrid.Children.Add(bookCarGrid);

            // Booking now button
            var bookingNowGrid = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                WidthRequest = 100,
                ColumnSpacing = 0
            };
            Grid.SetRow(bookingNowGrid, 0);
            bookingNowGrid.SetBinding(View.MarginProperty, "MarginFastBook");
            var bookingNowTap = new TapGestureRecognizer();
            bookingNowTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DstAddressVm.Command");
            bookingNowGrid.GestureRecognizers.Add(bookingNowTap);
            var bookingNowContent = new ContentView();
            bookingNowContent.SetBinding(ContentView.ContentProperty, "BookingNowButton");
            bookingNowGrid.Children.Add(bookingNowContent);
            footerGrid.Children.Add(bookingNowGrid);

            rootGrid.Children.Add(footerGrid);
            Children.Add(rootGrid);
        }
    }
}
