/*
 * Builds the confirm-booking screen in code: map marker, location button, company and vehicle bar,
 * address rows, payment and promotion options, price and booking button, each bound to view-model
 * paths.
 */
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Contracts;
using Shared.Business.Components.Home.Main;
using Shared.Business.Converter;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Widget;
using Shared.Data;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CoreResources = Shared.Core.Resources;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentWeldeMex : MainGrid
    {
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
            BindingContext = new BookingConfirmFragmentWeldeMexViewModel();
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Center marker
            var centerMarker = new JImage
            {
                Source = Images.IcMarkerStart,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(centerMarker, 0);
            centerMarker.SetBinding(JImage.TintColorProperty, "CenterMarkerViewModel.TintColor");
            centerMarker.SetBinding(VisualElement.IsVisibleProperty, "CenterMarkerViewModel.IsVisible");
            Children.Add(centerMarker);

            // My location button
            var myLocationButton = new MapButton
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(15, 0),
                Size = 30
            };
            Grid.SetRow(myLocationButton, 0);
            myLocationButton.SetValue(MapButton.IconColorProperty, CoreResources.Colors.Primary);
            myLocationButton.SetValue(MapButton.FontFamilyProperty, CoreResources.FontFamilyCore.FontAwesome5ProLight);
            myLocationButton.SetValue(MapButton.IconTextProperty, "\uF601");
            var myLocationTap = new TapGestureRecognizer();
            myLocationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.MyLocationViewModel.Command");
            myLocationButton.GestureRecognizers.Add(myLocationTap);
            Children.Add(myLocationButton);

            // Company and vehicle type
            var vehicleFrame = new JFrame
            {
                Margin = new Thickness(8, 8, 8, 0),
                BackgroundColor = Color.White,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 5)
            };
            Grid.SetRow(vehicleFrame, 1);
            vehicleFrame.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");
            var vehicleFrameTap = new TapGestureRecognizer();
            vehicleFrameTap.Tapped += TapGestureRecognizer_OnTapped;
            vehicleFrame.GestureRecognizers.Add(vehicleFrameTap);

            var vehicleFrameGrid = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            vehicleFrameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleFrameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var companyGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(companyGrid, 0);
            Grid.SetColumn(companyGrid, 0);
            companyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            companyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            companyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var companyTap = new TapGestureRecognizer();
            companyTap.SetBinding(TapGestureRecognizer.CommandProperty, "FavoriteCompanyModel.Command");
            companyGrid.GestureRecognizers.Add(companyTap);

            var companyImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DownsampleToViewSize = false,
                WidthRequest = 28,
                HeightRequest = 28,
                LoadingPlaceholder = Images.LogoAbout,
                ErrorPlaceholder = Images.LogoAbout
            };
            Grid.SetRow(companyImage, 0);
            Grid.SetColumn(companyImage, 0);
            companyImage.SetBinding(CachedImage.SourceProperty, "FavoriteCompanyModel.Source");
            companyGrid.Children.Add(companyImage);

            var companyTextGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(companyTextGrid, 0);
            Grid.SetColumn(companyTextGrid, 1);
            companyTextGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var companyDescRow = new RowDefinition();
            companyDescRow.SetBinding(RowDefinition.HeightProperty, new Binding("FavoriteCompanyModel.Desc", converter: visibilityCellGridConverter));
            companyTextGrid.RowDefinitions.Add(companyDescRow);

            var companyNameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = CoreResources.Colors.Primary,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = CoreResources.FontDimen.MediumPlus
            };
            Grid.SetRow(companyNameLabel, 0);
            companyNameLabel.SetBinding(Label.TextProperty, "FavoriteCompanyModel.Text");
            companyTextGrid.Children.Add(companyNameLabel);

            var companyDescLabel = new Label
            {
                FontAttributes = FontAttributes.Italic,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = CoreResources.FontDimen.Small,
                TextColor = Colors.TextColorGray,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(companyDescLabel, 1);
            companyDescLabel.SetBinding(Label.TextProperty, "FavoriteCompanyModel.Desc");
            companyDescLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("FavoriteCompanyModel.Desc", converter: stringNotEmptyConverter));
            companyTextGrid.Children.Add(companyDescLabel);

            companyGrid.Children.Add(companyTextGrid);
            vehicleFrameGrid.Children.Add(companyGrid);

            var vehicleTypeGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(vehicleTypeGrid, 0);
            Grid.SetColumn(vehicleTypeGrid, 1);
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var vehicleTypeTap = new TapGestureRecognizer();
            vehicleTypeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.ShowVehicleTypes");
            vehicleTypeGrid.GestureRecognizers.Add(vehicleTypeTap);

            var vehicleImage = new CachedImageExtend
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DownsampleToViewSize = true,
                WidthRequest = 28,
                HeightRequest = 28
            };
            Grid.SetColumn(vehicleImage, 0);
            vehicleImage.SetBinding(CachedImage.SourceProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleImage");
            vehicleImage.SetBinding(CachedImageExtend.TintColorProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.TintColor");
            vehicleImage.SetBinding(CachedImage.ErrorCommandProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ErrorCommand");
            vehicleTypeGrid.Children.Add(vehicleImage);

            var vehicleNameLabel = new Label
            {
                FontSize = CoreResources.FontDimen.Medium,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = CoreResources.Colors.Primary,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(vehicleNameLabel, 0);
            Grid.SetColumn(vehicleNameLabel, 1);
            vehicleNameLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName");
            vehicleTypeGrid.Children.Add(vehicleNameLabel);

            var vehicleArrowLabel = new Label
            {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF063",
                TextColor = CoreResources.Colors.Primary,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(vehicleArrowLabel, 0);
            Grid.SetColumn(vehicleArrowLabel, 2);
            vehicleTypeGrid.Children.Add(vehicleArrowLabel);

            vehicleFrameGrid.Children.Add(vehicleTypeGrid);
            vehicleFrame.Content = vehicleFrameGrid;
            Children.Add(vehicleFrame);

            // Booking panel
            var bottomGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bottomGrid, 2);
            bottomGrid.SizeChanged += OnSizeChanged;
            bottomGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var bookingFrame = new JFrame
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(10),
                CornerRadius = 8,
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

            var srcAddressLayout = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(srcAddressLayout, 0);
            srcAddressLayout.SetValue(AddressLayoutV2.LeftIconSizeProperty, 20d);
            srcAddressLayout.SetValue(AddressLayoutV2.TextColorProperty, CoreResources.Colors.Primary);
            srcAddressLayout.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreResources.Colors.Primary);
            srcAddressLayout.SetValue(AddressLayoutV2.LeftIconProperty, "\uF2BD");
            srcAddressLayout.SetValue(AddressLayoutV2.FontSizeProperty, CoreResources.FontDimen.SmallPlus);
            srcAddressLayout.SetBinding(AddressLayoutV2.TextProperty, "Property.SrcAddressVm.Text");
            srcAddressLayout.SetValue(AddressLayoutV2.RightIconColorProperty, CoreResources.Colors.Primary);
            srcAddressLayout.SetValue(AddressLayoutV2.RightIconProperty, "\uF002");
            srcAddressLayout.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            srcAddressLayout.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.SrcAddressVm.RightCommand");
            srcAddressLayout.SetBinding(AddressLayoutV2.CommandProperty, "Property.SrcAddressVm.Command");
            addressGrid.Children.Add(srcAddressLayout);

            var firstDivider = new AddressDivider { HeightRequest = 15 };
            Grid.SetRow(firstDivider, 1);
            addressGrid.Children.Add(firstDivider);

            var dstAddressLayout = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddressLayout, 2);
            dstAddressLayout.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddressLayout.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 13d);
            dstAddressLayout.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreResources.Colors.Second);
            dstAddressLayout.SetBinding(AddressLayoutV2.LeftIconOverProperty, "Property.DstAddressVm.LeftIconOver");
            dstAddressLayout.SetBinding(AddressLayoutV2.LeftIconProperty, "Property.DstAddressVm.LeftIcon");
            dstAddressLayout.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddressLayout.SetValue(AddressLayoutV2.TextColorProperty, Colors.JalbeTorColorGray);
            dstAddressLayout.SetValue(AddressLayoutV2.FontSizeProperty, CoreResources.FontDimen.SmallPlus);
            dstAddressLayout.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm.Text");
            dstAddressLayout.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm.Command");
            dstAddressLayout.SetBinding(AddressLayoutV2.RightIconProperty, "Property.DstAddressVm.RightIcon");
            dstAddressLayout.SetBinding(AddressLayoutV2.IsVisibleRightProperty, "Property.DstAddressVm.IsVisibleRight");
            dstAddressLayout.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm.RightCommand");
            addressGrid.Children.Add(dstAddressLayout);

            var secondDivider = new AddressDivider { HeightRequest = 15 };
            Grid.SetRow(secondDivider, 3);
            secondDivider.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            addressGrid.Children.Add(secondDivider);

            var dstAddressLayout2 = new AddressLayoutV2
            {
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddressLayout2, 4);
            dstAddressLayout2.SetValue(AddressLayoutV2.LeftIconOverProperty, "2");
            dstAddressLayout2.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddressLayout2.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 12d);
            dstAddressLayout2.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            dstAddressLayout2.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreResources.Colors.Second);
            dstAddressLayout2.SetValue(AddressLayoutV2.LeftIconProperty, "\uF041");
            dstAddressLayout2.SetValue(AddressLayoutV2.RightIconProperty, "\uF00D");
            dstAddressLayout2.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddressLayout2.SetValue(AddressLayoutV2.FontSizeProperty, CoreResources.FontDimen.SmallPlus);
            dstAddressLayout2.SetValue(AddressLayoutV2.TextColorProperty, Colors.JalbeTorColorGray);
            dstAddressLayout2.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm2.Text");
            dstAddressLayout2.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm2.Command");
            dstAddressLayout2.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            dstAddressLayout2.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm2.RightCommand");
            addressGrid.Children.Add(dstAddressLayout2);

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
            var paymentIconLabel = new Label
            {
                FontSize = 17,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = CoreResources.Colors.Primary,
                Text = "\uF2E8",
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight
            };
            paymentIconStack.Children.Add(paymentIconLabel);
            paymentGrid.Children.Add(paymentIconStack);

            var paymentTitleLabel = new Label
            {
                FontSize = CoreResources.FontDimen.MediumMinus,
                Text = CoreResources.Strings.BookPaymentTitle,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Colors.JalbeTorColorGray,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(paymentTitleLabel, 1);
            paymentGrid.Children.Add(paymentTitleLabel);

            optionsGrid.Children.Add(paymentGrid);

            var extrasGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 8
            };
            Grid.SetColumn(extrasGrid, 1);
            extrasGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            extrasGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var promotionGrid = new Grid { ColumnSpacing = 4 };
            Grid.SetColumn(promotionGrid, 0);
            promotionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            promotionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionGrid.GestureRecognizers.Add(promotionTap);

            var promotionIcon = new JIcon
            {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF06B",
                FontSize = 13,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(promotionIcon, 0);
            promotionIcon.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("ConfirmBookingProperty.PromotionViewModel.Model", converter: isValidPromotionConverter));
            promotionGrid.Children.Add(promotionIcon);

            var promotionLabel = new Label
            {
                FontSize = CoreResources.FontDimen.MediumMinus,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(promotionLabel, 1);
            promotionLabel.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.PromotionViewModel.Text");
            promotionGrid.Children.Add(promotionLabel);

            extrasGrid.Children.Add(promotionGrid);

            var utilitiesGrid = new Grid { ColumnSpacing = 0 };
            Grid.SetColumn(utilitiesGrid, 1);
            utilitiesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            utilitiesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36) });
            var utilitiesTap = new TapGestureRecognizer();
            utilitiesTap.SetBinding(TapGestureRecognizer.CommandProperty, "UtilitiesViewModel.Command");
            utilitiesGrid.GestureRecognizers.Add(utilitiesTap);

            var utilitiesDivider = new VDivider
            {
                BackgroundColor = Colors.JalbeTorColorGray,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(utilitiesDivider, 0);
            utilitiesGrid.Children.Add(utilitiesDivider);

            var utilitiesIconLabel = new Label
            {
                FontSize = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(0, 2, 0, 0),
                TextColor = Colors.JalbeTorColorGray,
                Text = "\uF39B",
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight
            };
            Grid.SetColumn(utilitiesIconLabel, 1);
            utilitiesGrid.Children.Add(utilitiesIconLabel);

            extrasGrid.Children.Add(utilitiesGrid);
            optionsGrid.Children.Add(extrasGrid);
            bookingGrid.Children.Add(optionsGrid);

            // Total and booking button
            var bookingBorder = new SfBorder
            {
                Margin = new Thickness(10, 5),
                CornerRadius = new Thickness(16),
                HasShadow = false,
                Padding = new Thickness(8),
                BorderColor = Color.Transparent,
                BackgroundColor = Colors.BookingButton
            };
            Grid.SetRow(bookingBorder, 4);
            bookingBorder.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");

            var bookingContentGrid = new Grid { Margin = new Thickness(8, 0, 0, 0) };
            bookingContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bookingContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var totalStack = new StackLayout { Spacing = 0 };
            var totalTitleStack = new StackLayout { Spacing = 0 };
            var totalTitleLabel = new Label
            {
                Text = CoreResources.Strings.BookTotalAmountMoney,
                TextColor = Color.White,
                FontSize = CoreResources.FontDimen.MediumMinus
            };
            totalTitleStack.Children.Add(totalTitleLabel);
            totalStack.Children.Add(totalTitleStack);

            var priceStack = new StackLayout
            {
                Padding = new Thickness(30, 0, 0, 0),
                Spacing = 0
            };
            var priceLabel = new Label
            {
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = CoreResources.FontDimen.BodyPlus
            };
            priceLabel.SetBinding(Label.TextProperty, new Binding("ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate", converter: emptyTo0KConverter));
            priceStack.Children.Add(priceLabel);

            var originPriceLabel = new Label
            {
                TextColor = Color.LightGray,
                FontSize = CoreResources.FontDimen.SmallPlus,
                TextDecorations = TextDecorations.Strikethrough
            };
            originPriceLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.OriginPrice");
            originPriceLabel.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ShowOriginPrice");
            priceStack.Children.Add(originPriceLabel);

            totalStack.Children.Add(priceStack);
            bookingContentGrid.Children.Add(totalStack);

            var bookingButtonBorder = new SfBorder
            {
                Margin = new Thickness(8, 0, 0, 0),
                CornerRadius = new Thickness(16),
                HasShadow = false,
                BorderColor = Color.Transparent,
                BackgroundColor = Colors.GalteTixOrange
            };
            Grid.SetColumn(bookingButtonBorder, 1);
            var bookingButtonTap = new TapGestureRecognizer();
            bookingButtonTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            bookingButtonBorder.GestureRecognizers.Add(bookingButtonTap);

            var bookingButtonLabel = new Label
            {
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(16, 0),
                TextTransform = TextTransform.Uppercase,
                FontSize = CoreResources.FontDimen.BodyPlus
            };
            bookingButtonLabel.SetBinding(Label.TextProperty, "Property.BookingButton.Text");
            bookingButtonBorder.Content = bookingButtonLabel;
            bookingContentGrid.Children.Add(bookingButtonBorder);

            bookingBorder.Content = bookingContentGrid;
            bookingGrid.Children.Add(bookingBorder);

            // Not supported notice
            var notSupportGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(notSupportGrid, 4);
            notSupportGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.IsSupport", converter: invertBooleanConverter));
            notSupportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            notSupportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var notSupportDivider = new HDivider();
            Grid.SetRow(notSupportDivider, 0);
            notSupportGrid.Children.Add(notSupportDivider);

            var notSupportLabel = new Label
            {
                Text = CoreResources.Strings.TitleNotSupport,
                TextColor = Color.Crimson,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(20, 5, 10, 5),
                FontSize = CoreResources.FontDimen.MediumPlus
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
            routeNotificationGrid.SetBinding(VisualElement.IsVisibleProperty, "Property.RouteNotification.IsVisible");
            routeNotificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            routeNotificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var routeNotificationIcon = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5Solid,
                Text = "\uF071",
                TextColor = CoreResources.Colors.Primary,
                FontSize = 15
            };
            Grid.SetColumn(routeNotificationIcon, 0);
            routeNotificationGrid.Children.Add(routeNotificationIcon);

            var routeNotificationLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Colors.JalbeTorColorGray,
                FontAttributes = FontAttributes.Italic,
                FontSize = CoreResources.FontDimen.Small
            };
            Grid.SetColumn(routeNotificationLabel, 1);
            routeNotificationLabel.SetBinding(Label.TextProperty, "Property.RouteNotification.Text");
            routeNotificationGrid.Children.Add(routeNotificationLabel);

            bookingGrid.Children.Add(routeNotificationGrid);

            bookingFrame.Content = bookingGrid;
            bottomGrid.Children.Add(bookingFrame);
            Children.Add(bottomGrid);
        }
    }
}
