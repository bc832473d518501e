/*
 * Builds the dashboard in code. A header is bound to logo and account data, and a scrolling body
 * holds the route list, booking card, two carousels, promotions, bonus row and content blocks.
 */
using FFImageLoading.Forms;
using Shared.Core.Behavior;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using SharedResources = Shared.Business.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public partial class DashboardTabViewJalbeTor : Grid
	{
        private JFrame XHeader;
        private CarouselView RecommendCarouselView;
        private IndicatorView IndicatorView;
        private CarouselView AdvertiseCarouselView;
        private IndicatorView IndicatorView2;

        /// <summary>
        /// Sets a default view model, which the view-model constructor overload replaces.
        /// </summary>
        private void InitializeComponent()
        {
            var listNotEmptyConverter = new ListNotEmptyConverter();
            Resources = new ResourceDictionary
            {
                { "ListNotEmptyConverter", listNotEmptyConverter },
                { "StringNotEmptyConverter", new StringNotEmptyConverter() }
            };
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Colors.Primary;
            SetValue(NavigationPage.HasNavigationBarProperty, false);
            RowSpacing = 0;
            BindingContext = new DashboardTabViewJalbeTorViewModel();
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header: logo, greeting and avatar
            var headerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(20, 8)
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var logo = new JImage
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            logo.SetBinding(VisualElement.WidthRequestProperty, "LogoViewModel.WidthRequest");
            logo.SetBinding(VisualElement.HeightRequestProperty, "LogoViewModel.HeightRequest");
            logo.SetBinding(JImage.TintColorProperty, "LogoViewModel.TintColor");
            Grid.SetColumn(logo, 0);
            logo.SetBinding(Image.SourceProperty, "LogoViewModel.Source");
            logo.SetBinding(VisualElement.IsVisibleProperty, "LogoViewModel.IsVisible");
            headerGrid.Children.Add(logo);

            var accountLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(accountLayout, 1);
            var accountTap = new TapGestureRecognizer();
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "AccountCommand");
            accountLayout.GestureRecognizers.Add(accountTap);

            var nameLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };
            var welcomeLabel = new Label
            {
                FontSize = FontDimen.Small,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Italic,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Color.White
            };
            welcomeLabel.SetBinding(Label.TextProperty, "WellCome");
            nameLayout.Children.Add(welcomeLabel);

            var fullNameLabel = new Label
            {
                FontSize = FontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            };
            fullNameLabel.SetBinding(Label.TextProperty, "FullName");
            nameLayout.Children.Add(fullNameLabel);
            accountLayout.Children.Add(nameLayout);

            var avatar = new SfAvatarView
            {
                ContentType = ContentType.Custom,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 56,
                CornerRadius = new Thickness(28),
                WidthRequest = 56
            };
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "UriPhoto");
            accountLayout.Children.Add(avatar);
            headerGrid.Children.Add(accountLayout);
            Children.Add(headerGrid);

            // Body
            var contentGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = SharedResources.Colors.BgLightBlue
            };
            Grid.SetRow(contentGrid, 1);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var routesHeaderLayout = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(routesHeaderLayout, 0);

            XHeader = new JFrame
            {
                HeightRequest = 60,
                Padding = new Thickness(0),
                BackgroundColor = Colors.Primary
            };
            routesHeaderLayout.Children.Add(XHeader,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width));

            var routesBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                HeightRequest = 110,
                HasShadow = true,
                ShadowColor = Color.DarkGray,
                Margin = new Thickness(10, 0),
                CornerRadius = new Thickness(15),
                BorderWidth = 0.5,
                BorderColor = Color.Transparent
            };

            var routesList = new SfListView
            {
                IsScrollBarVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent,
                ItemTemplate = CreateRouteItemTemplate()
            };
            routesList.SetBinding(SfListView.ItemsSourceProperty, "RoutesList.DataSet");
            routesList.SetBinding(SfListView.ItemSizeProperty, "RoutesList.ItemSize");
            routesList.SetValue(Layout.PaddingProperty, new Thickness(20, 10));
            routesList.SetBinding(SfListView.TapCommandProperty, "RoutesList.TapCommand");
            routesBorder.Content = routesList;

            routesHeaderLayout.Children.Add(routesBorder,
                yConstraint: Constraint.RelativeToView(XHeader, (parent, view) => 10),
                widthConstraint: Constraint.RelativeToView(XHeader, (parent, view) => view.Width));
            contentGrid.Children.Add(routesHeaderLayout);

            var bodyScrollView = new ScrollView();
            Grid.SetRow(bodyScrollView, 1);
            var bodyLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 10)
            };

            // Scheduled booking card
            var bookScheduleFrame = new JFrame
            {
                BackgroundColor = Colors.Primary,
                CornerRadius = 10,
                Padding = new Thickness(10),
                Margin = new Thickness(10)
            };
            bookScheduleFrame.SetBinding(VisualElement.IsVisibleProperty, "BookSchedule.IsVisible");
            var bookScheduleTap = new TapGestureRecognizer();
            bookScheduleTap.SetBinding(TapGestureRecognizer.CommandProperty, "BookSchedule.Command");
            bookScheduleFrame.GestureRecognizers.Add(bookScheduleTap);

            var bookScheduleGrid = new Grid();
            bookScheduleGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookScheduleGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookScheduleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bookScheduleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bookScheduleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var vehicleImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = true,
                WidthRequest = 48,
                HeightRequest = 48,
                LoadingPlaceholder = SharedResources.Images.IcRouteTaxi,
                ErrorPlaceholder = SharedResources.Images.IcRouteTaxi
            };
            Grid.SetColumn(vehicleImage, 0);
            Grid.SetRow(vehicleImage, 0);
            Grid.SetRowSpan(vehicleImage, 2);
            vehicleImage.SetBinding(CachedImage.SourceProperty, "BookSchedule.VehicleImage");
            bookScheduleGrid.Children.Add(vehicleImage);

            var scheduleTimeLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetColumn(scheduleTimeLayout, 1);
            Grid.SetRow(scheduleTimeLayout, 0);

            var scheduleAtLabel = new Label
            {
                Text = Strings.BookScheduleTimeAt,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            scheduleTimeLayout.Children.Add(scheduleAtLabel);

            var scheduleTimeLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            scheduleTimeLabel.SetBinding(Label.TextProperty, "BookSchedule.BookScheduleTime");
            scheduleTimeLayout.Children.Add(scheduleTimeLabel);
            bookScheduleGrid.Children.Add(scheduleTimeLayout);

            var driverInfoLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                TextTransform = TextTransform.Uppercase,
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            Grid.SetColumn(driverInfoLabel, 1);
            Grid.SetRow(driverInfoLabel, 1);
            driverInfoLabel.SetBinding(Label.TextProperty, "BookSchedule.DriverInfo");
            bookScheduleGrid.Children.Add(driverInfoLabel);

            var arrowIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF054",
                TextColor = Color.White,
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(arrowIcon, 2);
            Grid.SetRow(arrowIcon, 0);
            Grid.SetRowSpan(arrowIcon, 2);
            bookScheduleGrid.Children.Add(arrowIcon);

            bookScheduleFrame.Content = bookScheduleGrid;
            bodyLayout.Children.Add(bookScheduleFrame);

            // Recommendations
            var recommendLayout = new StackLayout();
            recommendLayout.SetBinding(VisualElement.IsVisibleProperty, "RecommendSlide.IsVisible");

            IndicatorView = new IndicatorView
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Colors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };

            RecommendCarouselView = new CarouselView
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IndicatorView = IndicatorView,
                ItemTemplate = new DataTemplate(CreateRecommendItemTemplate)
            };
            RecommendCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "RecommendSlide.DataSet");
            RecommendCarouselView.SetBinding(VisualElement.HeightRequestProperty, "RecommendSlide.CarouselHeight");
            RecommendCarouselView.SetBinding(VisualElement.WidthRequestProperty, "RecommendSlide.CarouselWidth");
            RecommendCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "RecommendSlide.OnPositionChangedCommand");
            recommendLayout.Children.Add(RecommendCarouselView);
            recommendLayout.Children.Add(IndicatorView);
            bodyLayout.Children.Add(recommendLayout);

            // Adverts
            var advertiseLayout = new StackLayout();
            advertiseLayout.SetBinding(VisualElement.IsVisibleProperty, "AdvertiseSlide.IsVisible");

            IndicatorView2 = new IndicatorView
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Colors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };

            AdvertiseCarouselView = new CarouselView
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IndicatorView = IndicatorView2,
                ItemTemplate = new DataTemplate(CreateAdvertiseItemTemplate)
            };
            AdvertiseCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "AdvertiseSlide.OnPositionChangedCommand");
            AdvertiseCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "AdvertiseSlide.DataSet");
            AdvertiseCarouselView.SetBinding(VisualElement.WidthRequestProperty, "AdvertiseSlide.CarouselWidth");
            AdvertiseCarouselView.SetBinding(VisualElement.HeightRequestProperty, "AdvertiseSlide.CarouselHeight");
            advertiseLayout.Children.Add(AdvertiseCarouselView);
            advertiseLayout.Children.Add(IndicatorView2);
            bodyLayout.Children.Add(advertiseLayout);

            // Highlighted promotions
            var promotionLayout = new StackLayout();
            promotionLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("PromotionHighLightList.DataSet", converter: listNotEmptyConverter));

            var bonusTitleLabel = new Label
            {
                Text = Strings.BonusTitle,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0),
                TextColor = SharedResources.Colors.TextColorDark,
                FontSize = FontDimen.MediumPlus,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            promotionLayout.Children.Add(bonusTitleLabel);

            var promotionList = new SfListView
            {
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                Margin = new Thickness(10, 0, 0, 10),
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent,
                ItemTemplate = new DataTemplate(CreatePromotionItemTemplate)
            };
            promotionList.SetBinding(VisualElement.HeightRequestProperty, "PromotionHighLightList.HeightRequest");
            promotionList.SetBinding(SfListView.TapCommandProperty, "PromotionHighLightList.TapCommand");
            promotionList.SetBinding(SfListView.ItemsSourceProperty, "PromotionHighLightList.DataSet");
            promotionList.SetBinding(SfListView.ItemSizeProperty, "PromotionHighLightList.ItemSize");
            promotionList.Behaviors.Add(new SfListViewBehaviors());
            promotionLayout.Children.Add(promotionList);
            bodyLayout.Children.Add(promotionLayout);

            // Bonus campaigns
            var campaignTitleLabel = new Label
            {
                Padding = new Thickness(10, 8),
                Text = Strings.PromoteCampaignTitle,
                FontAttributes = FontAttributes.Bold,
                TextColor = SharedResources.Colors.TextColorDark,
                FontSize = FontDimen.Medium,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            campaignTitleLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("DashboardBonus.DataSet", converter: listNotEmptyConverter));
            bodyLayout.Children.Add(campaignTitleLabel);

            var bonusScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Horizontal
            };
            bonusScrollView.SetBinding(VisualElement.HeightRequestProperty, "DashboardBonus.ItemSize");
            bonusScrollView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("DashboardBonus.DataSet", converter: listNotEmptyConverter));

            var bonusLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 0, 0),
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            };
            bonusLayout.SetBinding(BindableLayout.ItemsSourceProperty, "DashboardBonus.DataSet");
            BindableLayout.SetItemTemplate(bonusLayout, new DataTemplate(CreateBonusItemTemplate));
            bonusScrollView.Content = bonusLayout;
            bodyLayout.Children.Add(bonusScrollView);

            // Further content blocks
            var contentViewsLayout = new StackLayout
            {
                Spacing = 5,
                Orientation = StackOrientation.Vertical
            };
            contentViewsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ContentViewList");
            BindableLayout.SetItemTemplate(contentViewsLayout, new DataTemplate(CreateContentViewItemTemplate));
            bodyLayout.Children.Add(contentViewsLayout);

            bodyScrollView.Content = bodyLayout;
            contentGrid.Children.Add(bodyScrollView);
            Children.Add(contentGrid);
        }
    }
}
