/*
 * Builds the booking dashboard grid in code and binds it to a new BookingFragmentG7V4ViewModel.
 * The grid holds a header, favourite addresses, destination search, a route list, a four-tab
 * bottom menu, and overlaid hotline and booking buttons. The constructor then loads favourite
 * addresses asynchronously and afterwards sizes the horizontal service-type list.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Xamarin.CommunityToolkit.ObjectModel;
using FFImageLoading.Forms;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Shared.Core.Behavior;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Lottie.Forms;
using Xamarin.CommunityToolkit.Effects;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentG7V4 : MainGrid
    {
        private TapGestureRecognizer _favoriteAddressGesture;

        public BookingFragmentG7V4()
        {
            InitializeComponent();

            this.StackLayoutName = StackLayoutName;

            InitFooterMap();
        }

        /// <summary>
        /// The destination card shares row 1 with the favourite list, and its -28 top margin pulls
        /// it up over the header.
        /// </summary>
        private void InitializeComponent()
        {
            InputTransparent = true;
            Resources = new ResourceDictionary();
            Resources.Add("AppBackgroundColor", Color.FromRgb(240, 242, 246));
            var appBackgroundColor = (Color)Resources["AppBackgroundColor"];
            BackgroundColor = appBackgroundColor;
            RowSpacing = 0;
            CascadeInputTransparent = false;
            BindingContext = new BookingFragmentG7V4ViewModel();

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header with logo, language selection and account
            var header = new Grid();
            Grid.SetRow(header, 0);
            header.SetBinding(Layout.PaddingProperty, "SelfProperty.PaddingTop");
            header.BackgroundColor = Shared.Core.Resources.Colors.BookingFragmentBackground;

            var headerContent = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(8, 8, 8, 48)
            };
            headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var logo = new JImage();
            logo.SetBinding(VisualElement.WidthRequestProperty, "SelfProperty.LogoViewModel.WidthRequest");
            logo.SetBinding(VisualElement.HeightRequestProperty, "SelfProperty.LogoViewModel.HeightRequest");
            logo.SetBinding(JImage.TintColorProperty, "SelfProperty.LogoViewModel.TintColor");
            Grid.SetColumn(logo, 0);
            logo.Margin = new Thickness(10, 0, 0, 0);
            logo.SetBinding(Image.SourceProperty, "SelfProperty.LogoViewModel.Source");
            logo.SetBinding(VisualElement.IsVisibleProperty, "SelfProperty.LogoViewModel.IsVisible");
            logo.VerticalOptions = LayoutOptions.CenterAndExpand;
            headerContent.Children.Add(logo);

            var accountArea = new Grid { HorizontalOptions = LayoutOptions.EndAndExpand };
            Grid.SetColumn(accountArea, 1);
            accountArea.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            accountArea.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            accountArea.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            accountArea.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(56) });
            var accountTap = new TapGestureRecognizer();
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AvatarViewModel.Command");
            accountArea.GestureRecognizers.Add(accountTap);

            var languageSelect = new ContentView { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(languageSelect, 0);
            Grid.SetColumnSpan(languageSelect, 2);
            languageSelect.SetBinding(ContentView.ContentProperty, "LanguageSelectView");
            accountArea.Children.Add(languageSelect);

            var accountInfo = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };
            Grid.SetColumn(accountInfo, 0);
            Grid.SetRow(accountInfo, 1);

            var titleLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Medium,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                FontAttributes = FontAttributes.Italic,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Color.White
            };
            titleLabel.SetBinding(Label.TextProperty, "SelfProperty.AvatarViewModel.Title");
            accountInfo.Children.Add(titleLabel);

            var fullNameLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Medium,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            };
            fullNameLabel.SetBinding(Label.TextProperty, "SelfProperty.AvatarViewModel.FullName");
            accountInfo.Children.Add(fullNameLabel);
            accountArea.Children.Add(accountInfo);

            var avatar = new SfAvatarView();
            Grid.SetRow(avatar, 1);
            Grid.SetColumn(avatar, 1);
            avatar.ContentType = Syncfusion.XForms.AvatarView.ContentType.Custom;
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "SelfProperty.AvatarViewModel.UriPhoto");
            avatar.VerticalOptions = LayoutOptions.Center;
            avatar.SetValue(SfBorder.BorderColorProperty, Color.Transparent);
            avatar.HorizontalOptions = LayoutOptions.EndAndExpand;
            avatar.SetValue(SfAvatarView.HeightRequestProperty, 56d);
            avatar.SetValue(SfAvatarView.CornerRadiusProperty, new Thickness(28));
            avatar.SetValue(SfAvatarView.WidthRequestProperty, 56d);
            accountArea.Children.Add(avatar);

            headerContent.Children.Add(accountArea);
            header.Children.Add(headerContent);
            Children.Add(header);

            // Favourite addresses
            var favoriteAddressList = new SfListView();
            Grid.SetRow(favoriteAddressList, 1);
            favoriteAddressList.SetValue(Layout.PaddingProperty, new Thickness(0, 48, 0, 0));
            favoriteAddressList.IsScrollBarVisible = false;
            favoriteAddressList.Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal;
            favoriteAddressList.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None;
            favoriteAddressList.Margin = new Thickness(8, 0);
            favoriteAddressList.HeightRequest = 56;
            favoriteAddressList.SetBinding(SfListView.FooterSizeProperty, "FavouriteAddressVm.ItemSize");
            favoriteAddressList.SelectionGesture = TouchGesture.Tap;
            favoriteAddressList.SetBinding(SfListView.TapCommandProperty, "FavouriteAddressVm.TapCommand");
            favoriteAddressList.SelectionBackgroundColor = Color.Transparent;
            favoriteAddressList.SetBinding(SfListView.ItemsSourceProperty, "FavouriteAddressVm.DataSet");
            favoriteAddressList.SetBinding(SfListView.ItemSizeProperty, "FavouriteAddressVm.ItemSize");
            favoriteAddressList.ItemTemplate = new DataTemplate(CreateFavoriteAddressItem);
            favoriteAddressList.FooterTemplate = new DataTemplate(CreateFavoriteAddressFooter);
            Children.Add(favoriteAddressList);

            // Destination search
            var destinationBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                HeightRequest = 56,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(16, -28, 16, 0),
                CornerRadius = new Thickness(16),
                BorderWidth = 0.5,
                BorderColor = Color.LightGray
            };
            Grid.SetRow(destinationBorder, 1);
            destinationBorder.SetValue(ShadowEffect.ColorProperty, Color.Black);
            destinationBorder.SetValue(ShadowEffect.RadiusProperty, 16d);
            var destinationTap = new TapGestureRecognizer();
            destinationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DstAddressVm.Command");
            destinationBorder.GestureRecognizers.Add(destinationTap);

            var destinationContent = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(8, 0)
            };
            destinationContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            destinationContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            destinationContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var flagImage = new Image
            {
                Source = "gis_flag_b",
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            destinationContent.Children.Add(flagImage);

            var whereToGoLabel = new Label
            {
                Text = Shared.Core.Resources.Strings.WhereToGo,
                FontSize = Shared.Core.Resources.FontDimen.MediumMinus,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(whereToGoLabel, 1);
            destinationContent.Children.Add(whereToGoLabel);

            var searchBorder = new SfBorder
            {
                BackgroundColor = appBackgroundColor,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                BorderWidth = 0,
                Padding = new Thickness(8, 8),
                BorderColor = Color.Transparent
            };
            Grid.SetColumn(searchBorder, 2);

            var searchContent = new StackLayout { Orientation = StackOrientation.Horizontal };
            var searchIcon = new Label
            {
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF3C5",
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            searchContent.Children.Add(searchIcon);

            var searchLabel = new Label
            {
                Text = Shared.Core.Resources.Strings.BookSearchMapsAddress,
                FontSize = Shared.Core.Resources.FontDimen.MediumMinus,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            searchContent.Children.Add(searchLabel);
            searchBorder.Content = searchContent;
            destinationContent.Children.Add(searchBorder);
            destinationBorder.Content = destinationContent;
            Children.Add(destinationBorder);

            // Routes
            var routesScrollView = new ScrollView { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(routesScrollView, 2);

            var routesContainer = new StackLayout
            {
                Spacing = 0,
                Padding = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 100) : new Thickness(0)
            };

            StackLayoutName = new StackLayout { Padding = new Thickness(16, 0) };
            StackLayoutName.SetBinding(BindableLayout.ItemsSourceProperty, "RoutesList.DataSet");
            StackLayoutName.Spacing = 0;
            BindableLayout.SetItemTemplate(StackLayoutName, new DataTemplate(CreateRouteItem));
            var routeTappedBehavior = new StackLayoutItemTappedBehavior();
            routeTappedBehavior.SetBinding(StackLayoutItemTappedBehavior.CommandProperty, "RoutesList.TapItemCommand");
            StackLayoutName.Behaviors.Add(routeTappedBehavior);
            routesContainer.Children.Add(StackLayoutName);
            routesScrollView.Content = routesContainer;
            Children.Add(routesScrollView);

            // Bottom menu
            var bottomMenu = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0
            };
            Grid.SetRow(bottomMenu, 3);
            bottomMenu.SetBinding(Layout.PaddingProperty, "SelfProperty.PaddingBottom");
            bottomMenu.ColumnSpacing = 0;

            var divider = new HDivider
            {
                BackgroundColor = appBackgroundColor,
                HeightRequest = 1
            };
            bottomMenu.Children.Add(divider);

            var menuItems = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, 1, 0, -5),
                BackgroundColor = Color.White
            };
            menuItems.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            menuItems.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            menuItems.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            menuItems.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var homeItem = new TabItemHeaderContent();
            Grid.SetColumn(homeItem, 0);
            homeItem.SetValue(TabItemHeaderContent.IconColorProperty, Shared.Core.Resources.Colors.Primary);
            homeItem.SetValue(TabItemHeaderContent.IconTextProperty, "\uE902");
            homeItem.SetValue(TabItemHeaderContent.TextColorProperty, Shared.Core.Resources.Colors.Primary);
            homeItem.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            homeItem.SetValue(TabItemHeaderContent.IconFontFamilyProperty, Shared.Core.Resources.FontFamilyCore.FontJalbeTorLight);
            homeItem.SetValue(TabItemHeaderContent.TextProperty, Shared.Core.Resources.Strings.HomeDashboard);
            homeItem.VerticalOptions = LayoutOptions.CenterAndExpand;
            menuItems.Children.Add(homeItem);

            var favoriteLocationItem = new TabItemHeaderContent();
            Grid.SetColumn(favoriteLocationItem, 1);
            favoriteLocationItem.SetValue(TabItemHeaderContent.IconColorProperty, Shared.Business.Resources.Colors.JalbeTorMenuInActive);
            favoriteLocationItem.SetValue(TabItemHeaderContent.IconTextProperty, "\uF3C5");
            favoriteLocationItem.SetValue(TabItemHeaderContent.TextColorProperty, Shared.Business.Resources.Colors.JalbeTorMenuInActive);
            favoriteLocationItem.SetValue(TabItemHeaderContent.IconFontFamilyProperty, Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight);
            favoriteLocationItem.SetValue(TabItemHeaderContent.TextProperty, Shared.Core.Resources.Strings.FavoriteLocationDashboard);
            favoriteLocationItem.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            favoriteLocationItem.VerticalOptions = LayoutOptions.CenterAndExpand;
            var favoriteLocationTap = new TapGestureRecognizer();
            favoriteLocationTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.FavoriteLocationCommand");
            favoriteLocationItem.GestureRecognizers.Add(favoriteLocationTap);
            menuItems.Children.Add(favoriteLocationItem);

            var promotionItem = new TabItemHeaderContent();
            Grid.SetColumn(promotionItem, 2);
            promotionItem.SetValue(TabItemHeaderContent.IconColorProperty, Shared.Business.Resources.Colors.JalbeTorMenuInActive);
            promotionItem.SetValue(TabItemHeaderContent.IconTextProperty, "\uE903");
            promotionItem.SetValue(TabItemHeaderContent.TextColorProperty, Shared.Business.Resources.Colors.JalbeTorMenuInActive);
            promotionItem.SetValue(TabItemHeaderContent.IconFontFamilyProperty, Shared.Core.Resources.FontFamilyCore.FontJalbeTorLight);
            promotionItem.SetValue(TabItemHeaderContent.TextProperty, Shared.Core.Resources.Strings.HomePromotionTitle);
            promotionItem.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            promotionItem.SetBinding(TabItemHeaderContent.BadgeNumberProperty, "ConfirmBookingProperty.PromotionViewModel.BadgeNumber");
            promotionItem.VerticalOptions = LayoutOptions.CenterAndExpand;
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionItem.GestureRecognizers.Add(promotionTap);
            menuItems.Children.Add(promotionItem);

            var userItem = new TabItemHeaderContent();
            Grid.SetColumn(userItem, 3);
            userItem.SetValue(TabItemHeaderContent.IconColorProperty, Shared.Business.Resources.Colors.JalbeTorMenuInActive);
            userItem.SetValue(TabItemHeaderContent.IconTextProperty, "\uF007");
            userItem.SetValue(TabItemHeaderContent.TextColorProperty, Shared.Business.Resources.Colors.JalbeTorMenuInActive);
            userItem.SetValue(TabItemHeaderContent.IconFontFamilyProperty, Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight);
            userItem.SetValue(TabItemHeaderContent.TextProperty, Shared.Core.Resources.Strings.UserDashboard);
            userItem.SetValue(TabItemHeaderContent.IconSizeProperty, 16d);
            userItem.VerticalOptions = LayoutOptions.CenterAndExpand;
            var userTap = new TapGestureRecognizer();
            userTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AccountCommand");
            userItem.GestureRecognizers.Add(userTap);
            menuItems.Children.Add(userItem);

            bottomMenu.Children.Add(menuItems);
            Children.Add(bottomMenu);

            // Hotline animation
            var hotlineAnimation = new AnimationView();
            hotlineAnimation.SetBinding(VisualElement.IsVisibleProperty, "IsHotlineVisible");
            Grid.SetRow(hotlineAnimation, 2);
            hotlineAnimation.Opacity = 0.8;
            hotlineAnimation.SetValue(AnimationView.AnimationProperty, Shared.Business.Resources.Lotties.LottiePhoneCallDashboard);
            hotlineAnimation.SetValue(AnimationView.RepeatCountProperty, 3);
            hotlineAnimation.SetValue(AnimationView.RepeatModeProperty, RepeatMode.Reverse);
            hotlineAnimation.HeightRequest = 100;
            hotlineAnimation.WidthRequest = 100;
            hotlineAnimation.SetValue(AnimationView.AutoPlayProperty, true);
            hotlineAnimation.HorizontalOptions = LayoutOptions.End;
            hotlineAnimation.VerticalOptions = LayoutOptions.End;
            hotlineAnimation.Margin = new Thickness(15);
            hotlineAnimation.SetBinding(AnimationView.CommandProperty, "CallCompanyCommand");
            var animationFailureBehavior = new EventToCommandBehavior();
            animationFailureBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "AnimationFailure");
            animationFailureBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "OnFailure");
            hotlineAnimation.Behaviors.Add(animationFailureBehavior);
            Children.Add(hotlineAnimation);

            // Fast booking button
            var bookFastButton = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                IsVisible = false,
                RowSpacing = 0,
                Margin = new Thickness(8, 8, 8, 20)
            };
            Grid.SetRow(bookFastButton, 2);
            bookFastButton.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookFastButton.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var bookFastTap = new TapGestureRecognizer();
            bookFastTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            bookFastButton.GestureRecognizers.Add(bookFastTap);

            var bookFastBorder = new SfBorder
            {
                BackgroundColor = Shared.Core.Resources.Colors.BookFast,
                Padding = new Thickness(10, 10),
                CornerRadius = new Thickness(16),
                BorderWidth = 0
            };

            var bookFastContent = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0)
            };
            bookFastContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var bookFastLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = Shared.Core.Resources.Strings.BookFastBtn,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            };
            bookFastContent.Children.Add(bookFastLabel);
            bookFastBorder.Content = bookFastContent;
            bookFastButton.Children.Add(bookFastBorder);

            var bookFastArrow = new JIcon();
            Grid.SetRow(bookFastArrow, 1);
            bookFastArrow.FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome6Solid;
            bookFastArrow.TextIcon = "\uF2EC";
            bookFastArrow.Margin = new Thickness(0, -10, 0, 0);
            bookFastArrow.Color = Shared.Core.Resources.Colors.BookFast;
            bookFastArrow.Rotation = 180;
            bookFastArrow.FontSize = 20;
            bookFastArrow.VerticalTextAlignment = TextAlignment.Center;
            bookFastArrow.HorizontalOptions = LayoutOptions.Center;
            bookFastArrow.VerticalOptions = LayoutOptions.CenterAndExpand;
            bookFastButton.Children.Add(bookFastArrow);
            Children.Add(bookFastButton);

            // Booking now button
            var bookingNowArea = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                IsVisible = false,
                WidthRequest = 100
            };
            Grid.SetRow(bookingNowArea, 2);
            bookingNowArea.SetBinding(View.MarginProperty, "SelfProperty.MarginFastBook");
            bookingNowArea.ColumnSpacing = 0;
            var bookingNowTap = new TapGestureRecognizer();
            bookingNowTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            bookingNowArea.GestureRecognizers.Add(bookingNowTap);

            var bookingNowButton = new ContentView();
            bookingNowButton.SetBinding(ContentView.ContentProperty, "BookingNowButton");
            bookingNowArea.Children.Add(bookingNowButton);
            Children.Add(bookingNowArea);
        }

        private async void InitFooterMap()
        {
            // The width below is computed only after this await, once the favourite address list
            // has been initialised.
            await InitSfListViewFavoriteAddresAsync();
            SetHorizontalListViewItem();
        }

        private void StackLayout_Loaded(object sender, EventArgs e)
        {
            ConfirmBookingMsg.Text = ViewModel.ConfirmBookingMsg;
            _favoriteAddressGesture = new TapGestureRecognizer();
            _favoriteAddressGesture.Command = new AsyncCommand(ViewModel.FavoriteAddressAsync);

            ConfirmBookingMsg.GestureRecognizers.Add(_favoriteAddressGesture);
        }
        private void SetHorizontalListViewItem()
        {
            // With fewer items than NoRowsServiceType the width fits them all, e.g. 3 items of
            // size 80 give 96*3 = 288; otherwise it fits NoRowsServiceType items plus half of one
            // more, e.g. 4 give 96*4 + 48 = 432.
            if (ViewModel.DataSetService.Count < ViewModel.NoRowsServiceType)
                SfListViewServiceType.WidthRequest = (SfListViewServiceType.ItemSize + 16) * ViewModel.DataSetService.Count;
            else
                SfListViewServiceType.WidthRequest = ((SfListViewServiceType.ItemSize + 16) * ViewModel.NoRowsServiceType) + ((SfListViewServiceType.ItemSize + 16) / 2);

            SetSFListviewAlignment(SfListViewServiceType.HorizontalOptions, true);
        }

        private void SetSFListviewAlignment(LayoutOptions horizontalOption, bool isShouldRefresh)
        {
            StackLayoutPaymentDest.HorizontalOptions = horizontalOption;

            if (isShouldRefresh)
            {
                this.ForceLayout();
            }
        }
    }
}
