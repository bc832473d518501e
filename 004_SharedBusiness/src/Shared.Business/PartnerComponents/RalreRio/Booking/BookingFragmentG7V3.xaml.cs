/*
 * Builds the booking home screen in code as a four-row grid. The rows hold a header with logo and
 * avatar, a favourite-address strip with an overlapping destination bar, a scrollable list of
 * recent routes with floating hotline and booking buttons, and a bottom tab bar. Bindings resolve
 * against the BookingFragmentG7V3ViewModel that InitializeComponent creates, and taps go to that
 * model's commands. The lifecycle overrides install a transportation tap handler once per view
 * model, restore the Show more button when the page disappears, and size or hide elements from the
 * allocated dimensions.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Core.Behavior;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Resources;
using Xamarin.Essentials;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.AvatarView;
using Lottie.Forms;
using Colors = Shared.Business.Resources.Colors;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentG7V3 : MainGrid
    {
        public BookingFragmentG7V3()
        {
            // Errors during layout construction are logged instead of thrown, so the grid can be
            // left only partly built.
            try
            {
                InitializeComponent();

                AnimationFailure = obj =>
                {
                    // The type check means a replaced or foreign BindingContext is ignored instead
                    // of throwing.
                    if(BindingContext is BookingFragmentG7V3ViewModel vm)
                    {
                        vm.SetDefaultPromotionCover();
                    }
                };
            }
            catch(Exception e)
            {
                LogManager.WriteLog($"Exception: {e.Message}", $"EXCEPTION:CONSTRUCTOR", e.StackTrace);
            }
        }

        public Action<object> AnimationFailure { get; set; }

        private void InitializeComponent()
        {
            var appBackgroundColor = Color.FromRgb(240, 242, 246);
            Resources = new ResourceDictionary
            {
                { "AppBackgroundColor", appBackgroundColor }
            };

            InputTransparent = true;
            BackgroundColor = appBackgroundColor;
            RowSpacing = 0;
            CascadeInputTransparent = false;
            BindingContext = new BookingFragmentG7V3ViewModel();
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header with logo, user name and avatar
            var header = new Grid
            {
                BackgroundColor = Shared.Core.Resources.Colors.BookingFragmentBackground
            };
            Grid.SetRow(header, 0);
            header.SetBinding(Layout.PaddingProperty, "SelfProperty.PaddingTop");

            var headerContent = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(8, 8, 8, 48),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var logo = new JImage
            {
                Margin = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            logo.SetBinding(VisualElement.WidthRequestProperty, "SelfProperty.LogoViewModel.WidthRequest");
            logo.SetBinding(VisualElement.HeightRequestProperty, "SelfProperty.LogoViewModel.HeightRequest");
            logo.SetBinding(JImage.TintColorProperty, "SelfProperty.LogoViewModel.TintColor");
            Grid.SetColumn(logo, 0);
            logo.SetBinding(Image.SourceProperty, "SelfProperty.LogoViewModel.Source");
            logo.SetBinding(VisualElement.IsVisibleProperty, "SelfProperty.LogoViewModel.IsVisible");
            headerContent.Children.Add(logo);

            var avatarGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(56) }
                }
            };
            Grid.SetColumn(avatarGrid, 1);
            var avatarTap = new TapGestureRecognizer();
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AvatarViewModel.Command");
            avatarGrid.GestureRecognizers.Add(avatarTap);

            var languageView = new ContentView
            {
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(languageView, 0);
            Grid.SetColumnSpan(languageView, 2);
            languageView.SetBinding(ContentView.ContentProperty, "LanguageSelectView");
            avatarGrid.Children.Add(languageView);

            var nameStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };
            Grid.SetColumn(nameStack, 0);
            Grid.SetRow(nameStack, 1);

            var titleLabel = new Label
            {
                FontSize = FontDimen.Medium,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Italic,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Color.White
            };
            titleLabel.SetBinding(Label.TextProperty, "SelfProperty.AvatarViewModel.Title");
            nameStack.Children.Add(titleLabel);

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
            nameStack.Children.Add(fullNameLabel);
            avatarGrid.Children.Add(nameStack);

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
            Grid.SetRow(avatar, 1);
            Grid.SetColumn(avatar, 1);
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "SelfProperty.AvatarViewModel.UriPhoto");
            avatarGrid.Children.Add(avatar);

            headerContent.Children.Add(avatarGrid);
            header.Children.Add(headerContent);
            Children.Add(header);

            // Favourite addresses
            var favouriteAddressList = new Syncfusion.ListView.XForms.SfListView
            {
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                Margin = new Thickness(8, 0),
                HeightRequest = 56,
                SelectionGesture = Syncfusion.ListView.XForms.TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent
            };
            Grid.SetRow(favouriteAddressList, 1);
            favouriteAddressList.SetValue(Layout.PaddingProperty, new Thickness(0, 48, 0, 0));
            favouriteAddressList.SetBinding(Syncfusion.ListView.XForms.SfListView.FooterSizeProperty, "FavouriteAddressVm.ItemSize");
            favouriteAddressList.SetBinding(Syncfusion.ListView.XForms.SfListView.TapCommandProperty, "FavouriteAddressVm.TapCommand");
            favouriteAddressList.SetBinding(Syncfusion.ListView.XForms.SfListView.ItemsSourceProperty, "FavouriteAddressVm.DataSet");
            favouriteAddressList.SetBinding(Syncfusion.ListView.XForms.SfListView.ItemSizeProperty, "FavouriteAddressVm.ItemSize");

            var favouriteAddressTemplate = new DataTemplate();
            ((Xamarin.Forms.Internals.IDataTemplate)favouriteAddressTemplate).LoadTemplate = new ve
            {
                root = this,
                parentValues = new object[] { favouriteAddressTemplate, favouriteAddressList, this }
            }.LoadDataTemplate;
            favouriteAddressList.ItemTemplate = favouriteAddressTemplate;

            var favouriteAddressFooterTemplate = new DataTemplate();
            ((Xamarin.Forms.Internals.IDataTemplate)favouriteAddressFooterTemplate).LoadTemplate = new vf
            {
                root = this,
                parentValues = new object[] { favouriteAddressFooterTemplate, favouriteAddressList, this }
            }.LoadDataTemplate;
            favouriteAddressList.FooterTemplate = favouriteAddressFooterTemplate;
            Children.Add(favouriteAddressList);

            // Destination search bar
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
            destinationBorder.SetValue(Xamarin.CommunityToolkit.Effects.ShadowEffect.ColorProperty, Color.Black);
            destinationBorder.SetValue(Xamarin.CommunityToolkit.Effects.ShadowEffect.RadiusProperty, 16d);
            var destinationTap = new TapGestureRecognizer();
            destinationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DstAddressVm.Command");
            destinationBorder.GestureRecognizers.Add(destinationTap);

            var destinationGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(8, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            destinationGrid.Children.Add(new Image
            {
                Source = "gis_flag_b",
                HeightRequest = 18,
                WidthRequest = 18,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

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
            destinationGrid.Children.Add(whereToGoLabel);

            var mapSearchBorder = new SfBorder
            {
                BackgroundColor = appBackgroundColor,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                BorderWidth = 0,
                Padding = new Thickness(8, 8),
                BorderColor = Color.Transparent
            };
            Grid.SetColumn(mapSearchBorder, 2);

            var mapSearchStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            mapSearchStack.Children.Add(new Label
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF3C5",
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Opacity = 0.9,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            mapSearchStack.Children.Add(new Label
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
            });
            mapSearchBorder.Content = mapSearchStack;
            destinationGrid.Children.Add(mapSearchBorder);
            destinationBorder.Content = destinationGrid;
            Children.Add(destinationBorder);

            // Recent routes
            var routesScroll = new ScrollView
            {
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(routesScroll, 2);

            var routesContainer = new StackLayout
            {
                Spacing = 0,
                Padding = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 100) : new Thickness(0)
            };

            StackLayoutName = new StackLayout
            {
                Padding = new Thickness(16, 0),
                Spacing = 0
            };
            StackLayoutName.SetBinding(BindableLayout.ItemsSourceProperty, "RoutesList.DataSet");

            var routeTemplate = new DataTemplate();
            ((Xamarin.Forms.Internals.IDataTemplate)routeTemplate).LoadTemplate = new vg
            {
                root = this,
                parentValues = new object[] { routeTemplate, StackLayoutName, routesContainer, routesScroll, this }
            }.LoadDataTemplate;
            BindableLayout.SetItemTemplate(StackLayoutName, routeTemplate);

            var routeTappedBehavior = new StackLayoutItemTappedBehavior();
            routeTappedBehavior.SetBinding(StackLayoutItemTappedBehavior.CommandProperty, "RoutesList.TapItemCommand");
            StackLayoutName.Behaviors.Add(routeTappedBehavior);

            routesContainer.Children.Add(StackLayoutName);
            routesScroll.Content = routesContainer;
            Children.Add(routesScroll);

            // Bottom navigation bar
            var bottomBar = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(bottomBar, 3);
            bottomBar.SetBinding(Layout.PaddingProperty, "SelfProperty.PaddingBottom");

            bottomBar.Children.Add(new HDivider
            {
                BackgroundColor = appBackgroundColor,
                HeightRequest = 1
            });

            var tabsGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, 1, 0, -5),
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(64) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var homeTab = new TabItemHeaderContent
            {
                IconColor = Shared.Core.Resources.Colors.Primary,
                IconText = "\uE902",
                TextColor = Shared.Core.Resources.Colors.Primary,
                IconSize = 16,
                IconFontFamily = FontFamilyCore.FontJalbeTorLight,
                Text = Strings.HomeDashboard,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(homeTab, 0);
            tabsGrid.Children.Add(homeTab);

            var favoriteTab = new TabItemHeaderContent
            {
                IconColor = Colors.JalbeTorMenuInActive,
                IconText = "\uF3C5",
                TextColor = Colors.JalbeTorMenuInActive,
                IconFontFamily = FontFamilyCore.FontAwesome5ProLight,
                Text = Strings.FavoriteLocationDashboard,
                IconSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(favoriteTab, 1);
            var favoriteTap = new TapGestureRecognizer();
            favoriteTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.FavoriteLocationCommand");
            favoriteTab.GestureRecognizers.Add(favoriteTap);
            tabsGrid.Children.Add(favoriteTab);

            var promotionTab = new TabItemHeaderContent
            {
                IconColor = Colors.JalbeTorMenuInActive,
                IconText = "\uE903",
                TextColor = Colors.JalbeTorMenuInActive,
                IconFontFamily = FontFamilyCore.FontJalbeTorLight,
                Text = Strings.HomePromotionTitle,
                IconSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(promotionTab, 3);
            promotionTab.SetBinding(TabItemHeaderContent.BadgeNumberProperty, "ConfirmBookingProperty.PromotionViewModel.BadgeNumber");
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionTab.GestureRecognizers.Add(promotionTap);
            tabsGrid.Children.Add(promotionTab);

            var accountTab = new TabItemHeaderContent
            {
                IconColor = Colors.JalbeTorMenuInActive,
                IconText = "\uF007",
                TextColor = Colors.JalbeTorMenuInActive,
                IconFontFamily = FontFamilyCore.FontAwesome5ProLight,
                Text = Strings.UserDashboard,
                IconSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(accountTab, 4);
            var accountTap = new TapGestureRecognizer();
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.AccountCommand");
            accountTab.GestureRecognizers.Add(accountTap);
            tabsGrid.Children.Add(accountTab);

            bottomBar.Children.Add(tabsGrid);
            Children.Add(bottomBar);

            // Hotline call animation
            var hotlineAnimation = new AnimationView
            {
                Opacity = 0.8,
                Animation = Lotties.LottiePhoneCallDashboard,
                RepeatCount = 3,
                RepeatMode = RepeatMode.Reverse,
                HeightRequest = 100,
                WidthRequest = 100,
                AutoPlay = true,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(15)
            };
            hotlineAnimation.SetBinding(VisualElement.IsVisibleProperty, "IsHotlineVisible");
            Grid.SetRow(hotlineAnimation, 2);
            hotlineAnimation.SetBinding(AnimationView.CommandProperty, "CallCompanyCommand");
            var animationFailureBehavior = new EventToCommandBehavior
            {
                EventName = "OnFailure"
            };
            animationFailureBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "AnimationFailure");
            hotlineAnimation.Behaviors.Add(animationFailureBehavior);
            Children.Add(hotlineAnimation);

            // Quick booking button
            var bookFastGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(8, 8, 8, 20),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            Grid.SetRow(bookFastGrid, 2);
            var bookFastTap = new TapGestureRecognizer();
            bookFastTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            bookFastGrid.GestureRecognizers.Add(bookFastTap);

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
                Padding = new Thickness(0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            bookFastContent.Children.Add(new Label
            {
                FontSize = FontDimen.SmallPlus,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = Strings.BookFastBtn,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            });
            bookFastBorder.Content = bookFastContent;
            bookFastGrid.Children.Add(bookFastBorder);

            var bookFastArrow = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome6Solid,
                TextIcon = "\uF2EC",
                Margin = new Thickness(0, -10, 0, 0),
                Color = Shared.Core.Resources.Colors.BookFast,
                Rotation = 180,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(bookFastArrow, 1);
            bookFastGrid.Children.Add(bookFastArrow);
            Children.Add(bookFastGrid);

            // Booking now button
            var bookingNowGrid = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                WidthRequest = 100,
                ColumnSpacing = 0
            };
            Grid.SetRow(bookingNowGrid, 2);
            bookingNowGrid.SetBinding(View.MarginProperty, "SelfProperty.MarginFastBook");
            var bookingNowTap = new TapGestureRecognizer();
            bookingNowTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            bookingNowGrid.GestureRecognizers.Add(bookingNowTap);

            var bookingNowView = new ContentView();
            bookingNowView.SetBinding(ContentView.ContentProperty, "BookingNowButton");
            bookingNowGrid.Children.Add(bookingNowView);
            Children.Add(bookingNowGrid);
        }

        /// <summary>
        /// The handler is installed only while TransportationTapCommand is null, so a command
        /// already set on the model is kept and a new view model gets its own.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if(BindingContext is BookingFragmentG7V3ViewModel vm && vm.ConfirmBookingProperty.TransportationTapCommand == null)
            {
                // When btnViewMore is visible, its content is rebuilt as the Show more tab.
                vm.ConfirmBookingProperty.TransportationTapCommand = obj =>
                {
                    if (btnViewMore.IsVisible)
                    {
                        btnViewMore.IsVisible = true;
                        btnViewMore.Content = new TabItemHeaderContent
                        {
                            IconColor = Colors.JalbeTorMenuInActive,
                            IconText = JalbeTorG7V3Icon.Expand,
                            IconFontFamily = FontFamilyCore.FontAwesome5ProLight,
                            TextColor = Colors.JalbeTorMenuInActive,
                            IconSize = 16,
                            Text = Strings.ShowMore
                        };
                    }
                };
            }
        }

        /// <summary>
        /// Leaving the page hides the routes and restores the Show more button, so the screen
        /// starts in that state when it is shown again.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            stackRoutes.IsVisible = false;
            btnViewMore.IsVisible = true;

            btnViewMore.Content = new TabItemHeaderContent
            {
                IconColor = Colors.JalbeTorMenuInActive,
                IconText = JalbeTorG7V3Icon.Expand,
                IconFontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextColor = Colors.JalbeTorMenuInActive,
                IconSize = 16,
                Text = Strings.ShowMore
            };
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Example: width 360 gives 90, while width 600 gives 150, which is capped at 100.
            // Height and width stay equal.
            lottieAnimationView.HeightRequest = HomeBook.AnimationDimension(width) >= 100 ? 100 : HomeBook.AnimationDimension(width);
            lottieAnimationView.WidthRequest = HomeBook.AnimationDimension(width) >= 100 ? 100 : HomeBook.AnimationDimension(width);
            // The action stack appears only when the height is at least 480, and the promotion
            // stack only when the size is at least 320 by 640.
            stackLayoutAction.IsVisible = HomeBook.WhereToGoIsVisible(height);
            stackLayoutPromotion.IsVisible = HomeBook.PromoIsVisible(width, height);
            previousHeight = height;
        }
    }
}
