/*
 * Builds the confirm screen's layout in code: a map row with a my-location button, the
 * selected-vehicle bar, and the booking panel, all bound to a new
 * ConfirmFragmentJalbeTor2025ViewModel.
 */
using FFImageLoading.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Business.Converter;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BusinessColors = Shared.Business.Resources.Colors;
using CoreColors = Shared.Core.Resources.Colors;
using CoreStrings = Shared.Core.Resources.Strings;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragmentJalbeTor2025 : MainGrid
    {
        public ConfirmFragmentJalbeTor2025()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InputTransparent with CascadeInputTransparent false lets touches on the grid's empty
        /// areas pass through while its children still take input.
        /// </summary>
        private void InitializeComponent()
        {
            var invertBooleanConverter = new InvertBooleanConverter();
            var emptyTo0KConverter = new EmptyTo0KConverter();
            var visibilityCellGridConverter = new VisibilityCellGridConverter();
            var isValidPromotionConverter = new IsValidPromotionConverter();
            var stringNotEmptyConverter = new StringNotEmptyConverter();

            Resources = new ResourceDictionary
            {
                { "InvertBooleanConverter", invertBooleanConverter },
                { "EmptyTo0KConverter", emptyTo0KConverter },
                { "VisibilityCellGridConverter", visibilityCellGridConverter },
                { "IsValidPromotionConverter", isValidPromotionConverter },
                { "StringNotEmptyConverter", stringNotEmptyConverter }
            };
            InputTransparent = true;
            CascadeInputTransparent = false;
            BindingContext = new ConfirmFragmentJalbeTor2025ViewModel();

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // My location button
            var myLocationButton = new MapButton
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(15, 0),
                Size = 30d
            };
            myLocationButton.SetValue(MapButton.IconColorProperty, CoreColors.Primary);
            myLocationButton.SetValue(MapButton.FontFamilyProperty, FontFamilyCore.FontAwesome5ProLight);
            myLocationButton.SetValue(MapButton.IconTextProperty, "\uF601");
            var myLocationTap = new TapGestureRecognizer();
            myLocationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.TapMyLocationCommand");
            myLocationButton.GestureRecognizers.Add(myLocationTap);
            Grid.SetRow(myLocationButton, 0);
            Children.Add(myLocationButton);

            // Selected vehicle
            var vehicleFrame = new JFrame
            {
                Margin = new Thickness(8, 8, 8, 0),
                BackgroundColor = Color.White,
                CornerRadius = 10f,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 15)
            };
            Grid.SetRow(vehicleFrame, 1);
            var vehicleFrameTap = new TapGestureRecognizer();
            vehicleFrameTap.Tapped += TapGestureRecognizer_OnTapped;
            vehicleFrame.GestureRecognizers.Add(vehicleFrameTap);

            var vehicleContainer = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };

            var vehicleGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            vehicleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            vehicleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var vehicleTypesTap = new TapGestureRecognizer();
            vehicleTypesTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.ShowVehicleTypes");
            vehicleGrid.GestureRecognizers.Add(vehicleTypesTap);

            var vehicleImage = new CachedImageExtend
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DownsampleToViewSize = true,
                WidthRequest = 28d,
                HeightRequest = 28d
            };
            Grid.SetColumn(vehicleImage, 0);
            vehicleImage.SetBinding(CachedImage.SourceProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleImage");
            vehicleImage.SetBinding(CachedImageExtend.TintColorProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.TintColor");
            vehicleImage.SetBinding(CachedImage.ErrorCommandProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ErrorCommand");
            vehicleGrid.Children.Add(vehicleImage);

            var vehicleNameLabel = new Label
            {
                FontSize = FontDimen.Medium,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = CoreColors.Primary,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(vehicleNameLabel, 1);
            vehicleNameLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName");
            vehicleGrid.Children.Add(vehicleNameLabel);

            var vehiclePriceLabel = new Label
            {
                FontSize = FontDimen.Medium,
                TextColor = CoreColors.Primary,
                MaxLines = 1,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(vehiclePriceLabel, 2);
            vehiclePriceLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate", converter: emptyTo0KConverter);
            vehicleGrid.Children.Add(vehiclePriceLabel);

            var vehicleArrowLabel = new Label
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF063",
                TextColor = CoreColors.Primary,
                FontSize = 16d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(vehicleArrowLabel, 3);
            vehicleGrid.Children.Add(vehicleArrowLabel);

            vehicleContainer.Children.Add(vehicleGrid);
            vehicleFrame.Content = vehicleContainer;
            Children.Add(vehicleFrame);

            // Booking panel
            var bookingPanel = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bookingPanel, 2);
            bookingPanel.SizeChanged += OnSizeChanged;
            bookingPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var bookingFrame = new JFrame
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(10),
                CornerRadius = 8f,
                InputTransparent = true,
                CascadeInputTransparent = false,
                BackgroundColor = Color.White
            };
            Grid.SetRow(bookingFrame, 0);

            var bookingGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            for (var i = 0; i < 6; i++)
            {
                bookingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Addresses
            var addressGrid = new Grid
            {
                RowSpacing = 0,
                Padding = new Thickness(10, 5)
            };
            Grid.SetRow(addressGrid, 0);
            addressGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            addressGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            addressGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            var secondDividerRow = new RowDefinition();
            secondDividerRow.SetBinding(RowDefinition.HeightProperty, new Binding("Property.DstAddressVm2.IsVisible", converter: visibilityCellGridConverter, converterParameter: "15"));
            addressGrid.RowDefinitions.Add(secondDividerRow);
            var secondAddressRow = new RowDefinition();
            secondAddressRow.SetBinding(RowDefinition.HeightProperty, new Binding("Property.DstAddressVm2.IsVisible", converter: visibilityCellGridConverter, converterParameter: "30"));
            addressGrid.RowDefinitions.Add(secondAddressRow);

            var srcAddress = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(srcAddress, 0);
            srcAddress.SetValue(AddressLayoutV2.LeftIconSizeProperty, 20d);
            srcAddress.SetValue(AddressLayoutV2.TextColorProperty, CoreColors.Primary);
            srcAddress.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreColors.Primary);
            srcAddress.SetValue(AddressLayoutV2.LeftIconProperty, "\uF2BD");
            srcAddress.SetValue(AddressLayoutV2.FontSizeProperty, FontDimen.SmallPlus);
            srcAddress.SetBinding(AddressLayoutV2.TextProperty, "Property.SrcAddressVm.Text");
            srcAddress.SetValue(AddressLayoutV2.IsVisibleRightProperty, false);
            srcAddress.SetBinding(AddressLayoutV2.CommandProperty, "Property.SrcAddressVm.Command");
            addressGrid.Children.Add(srcAddress);

            var firstDivider = new AddressDivider { HeightRequest = 15d };
            Grid.SetRow(firstDivider, 1);
            addressGrid.Children.Add(firstDivider);

            var dstAddress = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddress, 2);
            dstAddress.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddress.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 13d);
            dstAddress.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreColors.Second);
            dstAddress.SetBinding(AddressLayoutV2.LeftIconOverProperty, "Property.DstAddressVm.LeftIconOver");
            dstAddress.SetValue(AddressLayoutV2.LeftIconProperty, "\uF3C5");
            dstAddress.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddress.SetValue(AddressLayoutV2.TextColorProperty, BusinessColors.JalbeTorColorGray);
            dstAddress.SetValue(AddressLayoutV2.FontSizeProperty, FontDimen.SmallPlus);
            dstAddress.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm.Text");
            dstAddress.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm.Command");
            dstAddress.SetValue(AddressLayoutV2.IsVisibleRightProperty, false);
            addressGrid.Children.Add(dstAddress);

            var secondDivider = new AddressDivider { HeightRequest = 15d };
            Grid.SetRow(secondDivider, 3);
            secondDivider.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            addressGrid.Children.Add(secondDivider);

            var dstAddress2 = new AddressLayoutV2
            {
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddress2, 4);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverProperty, "2");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 12d);
            dstAddress2.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreColors.Second);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconProperty, "\uF041");
            dstAddress2.SetValue(AddressLayoutV2.RightIconProperty, "\uF00D");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddress2.SetValue(AddressLayoutV2.FontSizeProperty, FontDimen.SmallPlus);
            dstAddress2.SetValue(AddressLayoutV2.TextColorProperty, BusinessColors.JalbeTorColorGray);
            dstAddress2.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm2.Text");
            dstAddress2.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm2.Command");
            dstAddress2.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            dstAddress2.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm2.RightCommand");
            addressGrid.Children.Add(dstAddress2);

            bookingGrid.Children.Add(addressGrid);

            // Payment, promotion and utilities
            var optionsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20, 10, 10, 10),
                ColumnSpacing = 0
            };
            Grid.SetRow(optionsGrid, 3);
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var paymentGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 10
            };
            paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var paymentTap = new TapGestureRecognizer();
            paymentTap.SetBinding(TapGestureRecognizer.CommandProperty, "PaymentMethodCommand");
            paymentGrid.GestureRecognizers.Add(paymentTap);

            var paymentIconStack = new StackLayout { Spacing = 0 };
            Grid.SetColumn(paymentIconStack, 0);
            Grid.SetRow(paymentIconStack, 0);
            paymentIconStack.Children.Add(new Label
            {
                FontSize = 17d,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = CoreColors.Primary,
                Text = "\uF2E8",
                FontFamily = FontFamilyCore.FontAwesome5ProLight
            });
            paymentGrid.Children.Add(paymentIconStack);

            var paymentTitleLabel = new Label
            {
                FontSize = FontDimen.MediumMinus,
                Text = CoreStrings.BookPaymentTitle,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = BusinessColors.JalbeTorColorGray,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(paymentTitleLabel, 1);
            paymentGrid.Children.Add(paymentTitleLabel);

            optionsGrid.Children.Add(paymentGrid);

            var rightOptionsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 8
            };
            Grid.SetColumn(rightOptionsGrid, 1);
            rightOptionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rightOptionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var promotionGrid = new Grid { ColumnSpacing = 4 };
            Grid.SetColumn(promotionGrid, 0);
            promotionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            promotionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionGrid.GestureRecognizers.Add(promotionTap);

            var promotionIcon = new JIcon
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(promotionIcon, 0);
            promotionIcon.SetValue(Label.FontFamilyProperty, FontFamilyCore.FontAwesome5ProLight);
            promotionIcon.TextIcon = "\uF06B";
            promotionIcon.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionIcon.SetValue(Label.FontSizeProperty, 13d);
            promotionIcon.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.PromotionViewModel.Model", converter: isValidPromotionConverter);
            promotionIcon.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            promotionGrid.Children.Add(promotionIcon);

            var promotionLabel = new Label
            {
                FontSize = FontDimen.MediumMinus,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(promotionLabel, 1);
            promotionLabel.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.PromotionViewModel.Text");
            promotionGrid.Children.Add(promotionLabel);

            rightOptionsGrid.Children.Add(promotionGrid);

            var utilitiesGrid = new Grid { ColumnSpacing = 0 };
            Grid.SetColumn(utilitiesGrid, 1);
            utilitiesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            utilitiesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36) });
            var utilitiesTap = new TapGestureRecognizer();
            utilitiesTap.SetBinding(TapGestureRecognizer.CommandProperty, "UtilitiesViewModel.Command");
            utilitiesGrid.GestureRecognizers.Add(utilitiesTap);

            var utilitiesDivider = new VDivider
            {
                BackgroundColor = BusinessColors.JalbeTorColorGray,
                HeightRequest = 20d,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(utilitiesDivider, 0);
            utilitiesGrid.Children.Add(utilitiesDivider);

            var utilitiesIconLabel = new Label
            {
                FontSize = 20d,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(0, 2, 0, 0),
                TextColor = BusinessColors.JalbeTorColorGray,
                Text = "\uF39B",
                FontFamily = FontFamilyCore.FontAwesome5ProLight
            };
            Grid.SetColumn(utilitiesIconLabel, 1);
            utilitiesGrid.Children.Add(utilitiesIconLabel);

            rightOptionsGrid.Children.Add(utilitiesGrid);
            optionsGrid.Children.Add(rightOptionsGrid);
            bookingGrid.Children.Add(optionsGrid);

            // Total and book button
            var bookBorder = new SfBorder
            {
                Margin = new Thickness(10, 5),
                CornerRadius = new Thickness(16),
                HasShadow = false,
                Padding = new Thickness(8),
                BorderColor = Color.Transparent
            };
            Grid.SetRow(bookBorder, 4);
            bookBorder.SetValue(SfBorder.BackgroundColorProperty, BusinessColors.BookingButton);

            var bookGrid = new Grid { Margin = new Thickness(8, 0, 0, 0) };
            bookGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bookGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var totalStack = new StackLayout { Spacing = 0 };

            var totalTitleStack = new StackLayout { Spacing = 0 };
            totalTitleStack.Children.Add(new Label
            {
                Text = CoreStrings.BookTotalAmountMoney,
                TextColor = Color.White,
                FontSize = FontDimen.MediumMinus
            });
            totalStack.Children.Add(totalTitleStack);

            var totalPriceStack = new StackLayout
            {
                Padding = new Thickness(30, 0, 0, 0),
                Spacing = 0
            };
            var totalPriceLabel = new Label
            {
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = FontDimen.BodyPlus
            };
            totalPriceLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate", converter: emptyTo0KConverter);
            totalPriceStack.Children.Add(totalPriceLabel);

            var originPriceLabel = new Label
            {
                TextColor = Color.LightGray,
                FontSize = FontDimen.SmallPlus,
                TextDecorations = TextDecorations.Strikethrough
            };
            originPriceLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.OriginPrice");
            originPriceLabel.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ShowOriginPrice");
            totalPriceStack.Children.Add(originPriceLabel);

            totalStack.Children.Add(totalPriceStack);
            bookGrid.Children.Add(totalStack);

            var bookButtonBorder = new SfBorder
            {
                Margin = new Thickness(8, 0, 0, 0),
                CornerRadius = new Thickness(16),
                HasShadow = false,
                BorderColor = Color.Transparent
            };
            Grid.SetColumn(bookButtonBorder, 1);
            bookButtonBorder.SetValue(SfBorder.BackgroundColorProperty, BusinessColors.GalteTixOrange);
            var bookTap = new TapGestureRecognizer();
            bookTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingCarCommand");
            bookButtonBorder.GestureRecognizers.Add(bookTap);
            bookButtonBorder.Content = new Label
            {
                Text = CoreStrings.BookTaxiBtn,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(16, 0),
                TextTransform = TextTransform.Uppercase,
                FontSize = FontDimen.BodyPlus
            };
            bookGrid.Children.Add(bookButtonBorder);

            bookBorder.Content = bookGrid;
            bookingGrid.Children.Add(bookBorder);

            // Not supported notice
            var notSupportGrid = new Grid
            {
                RowSpacing = 0,
                IsVisible = false
            };
            Grid.SetRow(notSupportGrid, 4);
            notSupportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            notSupportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var notSupportDivider = new HDivider();
            Grid.SetRow(notSupportDivider, 0);
            notSupportGrid.Children.Add(notSupportDivider);

            var notSupportLabel = new Label
            {
                Text = CoreStrings.TitleNotSupport,
                TextColor = Color.Crimson,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(20, 5, 10, 5),
                FontSize = FontDimen.MediumPlus
            };
            Grid.SetRow(notSupportLabel, 1);
            notSupportGrid.Children.Add(notSupportLabel);

            bookingGrid.Children.Add(notSupportGrid);

            // Route notification
            var routeNotificationGrid = new Grid
            {
                ColumnSpacing = 10,
                Padding = new Thickness(20, 5, 10, 5)
            };
            Grid.SetRow(routeNotificationGrid, 5);
            routeNotificationGrid.SetBinding(VisualElement.IsVisibleProperty, "RouteNotification.IsVisible");
            routeNotificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            routeNotificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var routeNotificationIcon = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                Text = "\uF071",
                TextColor = CoreColors.Primary,
                FontSize = 15d
            };
            Grid.SetColumn(routeNotificationIcon, 0);
            routeNotificationGrid.Children.Add(routeNotificationIcon);

            var routeNotificationLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = BusinessColors.JalbeTorColorGray,
                FontAttributes = FontAttributes.Italic,
                FontSize = FontDimen.Small
            };
            Grid.SetColumn(routeNotificationLabel, 1);
            routeNotificationLabel.SetBinding(Label.TextProperty, "RouteNotification.Text");
            routeNotificationGrid.Children.Add(routeNotificationLabel);

            bookingGrid.Children.Add(routeNotificationGrid);

            bookingFrame.Content = bookingGrid;
            bookingPanel.Children.Add(bookingFrame);
            Children.Add(bookingPanel);
        }
    }
}
