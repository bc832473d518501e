/*
 * Builds the booking confirmation overlay in code: a map row with centre marker, top-right
 * actions, location button and vehicle card, over a bottom panel of addresses, shortcuts and a
 * booking button or not-supported notice, all bound by path to a BookingConfirmFragmentViewModel.
 */
using System;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Shared.Connect;
using Shared.Business.Components.Home.Main;
using Xamarin.Essentials;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Form;
using Shared.Core.Converter;
using CoreResources = Shared.Core.Resources;
using BusinessResources = Shared.Business.Resources;

namespace Shared.Business.Components.Home.BookConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragment : MainGrid
    {
        public BookingConfirmFragment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Row 0 gets the bottom panel's height minus Header's, less 5: a 300 panel and 60 header
        /// give 235.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            double scrollH = ((Grid)sender).Height;
            if (scrollH > 0)
            {
                scrollMaxValue = (int)(scrollH - (Header?.Height ?? 0));
                RowDefinitions[0].Height = new GridLength(scrollMaxValue - 5);
                RowDefinitions[1].Height = GridLength.Auto;          
            }
        }

        private void InitializeComponent()
        {
            var invertBooleanConverter = new InvertBooleanConverter();
            var visibilityGridAutoConverter = new VisibilityGridAutoConverter();
            var visibilityCellGridConverter = new VisibilityCellGridConverter();

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("InvertBooleanConverter", invertBooleanConverter);
            resources.Add("VisibilityGridAutoConverter", visibilityGridAutoConverter);
            resources.Add("VisibilityCellGridConverter", visibilityCellGridConverter);

            InputTransparent = true;
            CascadeInputTransparent = false;
            BindingContext = new BookingConfirmFragmentViewModel();

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            double mediumSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            double smallSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            // Center marker on the map
            var centerMarker = new JImage
            {
                Source = BusinessResources.Images.IcMarkerStart,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(centerMarker, 0);
            centerMarker.SetBinding(JImage.TintColorProperty, "CenterMarkerViewModel.TintColor");
            centerMarker.SetBinding(VisualElement.IsVisibleProperty, "CenterMarkerViewModel.IsVisible");
            Children.Add(centerMarker);

            // Top right actions
            var selectCompanyView = new ContentView
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            selectCompanyView.SetBinding(ContentView.ContentProperty, "Property.SelectCompanyButton");

            var shoppingCardView = new ContentView
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            shoppingCardView.SetBinding(ContentView.ContentProperty, "Property.ShoppingCardView");

            var topActions = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(topActions, 0);
            topActions.Children.Add(selectCompanyView);
            topActions.Children.Add(shoppingCardView);
            Children.Add(topActions);

            // My location button
            var myLocationButton = new MapButton
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(15, 0)
            };
            Grid.SetRow(myLocationButton, 0);
            myLocationButton.SetValue(MapButton.IconColorProperty, CoreResources.Colors.Primary);
            myLocationButton.Size = 30;
            myLocationButton.SetValue(MapButton.FontFamilyProperty, CoreResources.FontFamilyCore.FontAwesome5ProLight);
            myLocationButton.SetValue(MapButton.IconTextProperty, "\uF601");
            var myLocationTap = new TapGestureRecognizer();
            myLocationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.MyLocationViewModel.Command");
            myLocationButton.GestureRecognizers.Add(myLocationTap);
            Children.Add(myLocationButton);

            // Selected vehicle type
            var vehicleTypeFrame = new JFrame
            {
                Margin = new Thickness(8, 8, 8, 0),
                BackgroundColor = Color.White,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 5)
            };
            Grid.SetRow(vehicleTypeFrame, 1);
            vehicleTypeFrame.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");
            var vehicleTypeTap = new TapGestureRecognizer();
            vehicleTypeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.ShowVehicleTypes");
            vehicleTypeFrame.GestureRecognizers.Add(vehicleTypeTap);

            var vehicleTypeGrid = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            vehicleTypeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var routeNotificationRow = new RowDefinition();
            routeNotificationRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("ConfirmBookingProperty.RouteNotification.IsVisible", converter: visibilityGridAutoConverter));
            vehicleTypeGrid.RowDefinitions.Add(routeNotificationRow);
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var vehicleImage = new CachedImageExtend
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DownsampleToViewSize = true,
                WidthRequest = 32,
                HeightRequest = 32
            };
            Grid.SetRow(vehicleImage, 0);
            Grid.SetColumn(vehicleImage, 0);
            vehicleImage.SetBinding(CachedImageExtend.TintColorProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.TintColor");
            vehicleImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleImage");
            vehicleImage.SetBinding(FFImageLoading.Forms.CachedImage.ErrorCommandProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ErrorCommand");
            vehicleTypeGrid.Children.Add(vehicleImage);

            var vehicleInfoGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(vehicleInfoGrid, 0);
            Grid.SetColumn(vehicleInfoGrid, 1);
            vehicleInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var originPriceRow = new RowDefinition();
            originPriceRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("ConfirmBookingProperty.ActiveVehicleTypeModel.ShowOriginPrice", converter: visibilityGridAutoConverter));
            vehicleInfoGrid.RowDefinitions.Add(originPriceRow);

            var vehicleHeaderGrid = new Grid();
            Grid.SetRow(vehicleHeaderGrid, 0);
            vehicleHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            vehicleHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var vehicleNameStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };
            Grid.SetColumn(vehicleNameStack, 0);

            var vehicleNameLabel = new Label
            {
                TextColor = Color.Black,
                FontSize = mediumSize,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold
            };
            vehicleNameLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName");
            vehicleNameStack.Children.Add(vehicleNameLabel);

            var distanceSpan = new Span();
            distanceSpan.SetBinding(Span.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.Distance");
            var distanceText = new FormattedString();
            distanceText.Spans.Add(new Span { Text = " - " });
            distanceText.Spans.Add(distanceSpan);

            var vehicleDistanceLabel = new Label
            {
                FontSize = mediumSize,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FormattedText = distanceText
            };
            vehicleDistanceLabel.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.IsVisibleDistance");
            vehicleNameStack.Children.Add(vehicleDistanceLabel);
            vehicleHeaderGrid.Children.Add(vehicleNameStack);

            var priceEstimateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = CoreResources.FontDimen.Medium,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(priceEstimateLabel, 1);
            priceEstimateLabel.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.IsVisible");
            priceEstimateLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text");
            vehicleHeaderGrid.Children.Add(priceEstimateLabel);

            var expandIcon = new JIcon
            {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF063",
                Color = CoreResources.Colors.Primary,
                FontSize = mediumSize,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(expandIcon, 2);
            vehicleHeaderGrid.Children.Add(expandIcon);
            vehicleInfoGrid.Children.Add(vehicleHeaderGrid);

            var originPriceGrid = new Grid();
            Grid.SetRow(originPriceGrid, 1);
            originPriceGrid.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ShowOriginPrice");
            originPriceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            originPriceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            originPriceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });

            var distanceLabel = new Label
            {
                TextColor = BusinessResources.Colors.ColorGray,
                FontSize = smallSize,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(distanceLabel, 0);
            distanceLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.Distance");
            originPriceGrid.Children.Add(distanceLabel);

            var originPriceLabel = new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                TextColor = BusinessResources.Colors.ColorGray,
                FontSize = smallSize,
                TextDecorations = TextDecorations.Strikethrough,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(originPriceLabel, 1);
            originPriceLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.OriginPrice");
            originPriceLabel.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.IsPromotion");
            originPriceGrid.Children.Add(originPriceLabel);
            vehicleInfoGrid.Children.Add(originPriceGrid);
            vehicleTypeGrid.Children.Add(vehicleInfoGrid);

            var routeNotificationStack = new StackLayout();
            Grid.SetRow(routeNotificationStack, 1);
            Grid.SetColumn(routeNotificationStack, 0);
            Grid.SetColumnSpan(routeNotificationStack, 2);
            routeNotificationStack.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.RouteNotification.IsVisible");

            var routeNotificationLabel = new Label
            {
                TextColor = Color.Brown,
                FontSize = mediumSize,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold
            };
            routeNotificationLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.RouteNotification.Text");
            routeNotificationStack.Children.Add(routeNotificationLabel);
            vehicleTypeGrid.Children.Add(routeNotificationStack);

            vehicleTypeFrame.Content = vehicleTypeGrid;
            Children.Add(vehicleTypeFrame);

            // Bottom booking panel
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
            bookingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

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
            secondDividerRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("Property.DstAddressVm2.IsVisible", converter: visibilityCellGridConverter, converterParameter: "15"));
            addressGrid.RowDefinitions.Add(secondDividerRow);
            var secondDestinationRow = new RowDefinition();
            secondDestinationRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("Property.DstAddressVm2.IsVisible", converter: visibilityCellGridConverter, converterParameter: "30"));
            addressGrid.RowDefinitions.Add(secondDestinationRow);

            var srcAddress = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(srcAddress, 0);
            srcAddress.SetValue(AddressLayoutV2.LeftIconSizeProperty, 20d);
            srcAddress.SetValue(AddressLayoutV2.TextColorProperty, CoreResources.Colors.Primary);
            srcAddress.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreResources.Colors.Primary);
            srcAddress.SetValue(AddressLayoutV2.LeftIconProperty, "\uF2BD");
            srcAddress.SetValue(AddressLayoutV2.FontSizeProperty, CoreResources.FontDimen.SmallPlus);
            srcAddress.SetBinding(AddressLayoutV2.TextProperty, "Property.SrcAddressVm.Text");
            srcAddress.SetValue(AddressLayoutV2.RightIconColorProperty, CoreResources.Colors.Primary);
            srcAddress.SetValue(AddressLayoutV2.RightIconProperty, "\uF002");
            srcAddress.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            srcAddress.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.SrcAddressVm.RightCommand");
            srcAddress.SetBinding(AddressLayoutV2.CommandProperty, "Property.SrcAddressVm.Command");
            addressGrid.Children.Add(srcAddress);

            var srcDivider = new AddressDivider { HeightRequest = 15 };
            Grid.SetRow(srcDivider, 1);
            addressGrid.Children.Add(srcDivider);

            var dstAddress = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddress, 2);
            dstAddress.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddress.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 13d);
            dstAddress.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreResources.Colors.Second);
            dstAddress.SetBinding(AddressLayoutV2.LeftIconOverProperty, "Property.DstAddressVm.LeftIconOver");
            dstAddress.SetBinding(AddressLayoutV2.LeftIconProperty, "Property.DstAddressVm.LeftIcon");
            dstAddress.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddress.SetValue(AddressLayoutV2.TextColorProperty, BusinessResources.Colors.JalbeTorColorGray);
            dstAddress.SetValue(AddressLayoutV2.FontSizeProperty, CoreResources.FontDimen.SmallPlus);
            dstAddress.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm.Text");
            dstAddress.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm.Command");
            dstAddress.SetBinding(AddressLayoutV2.RightIconProperty, "Property.DstAddressVm.RightIcon");
            dstAddress.SetBinding(AddressLayoutV2.IsVisibleRightProperty, "Property.DstAddressVm.IsVisibleRight");
            dstAddress.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm.RightCommand");
            addressGrid.Children.Add(dstAddress);

            var dstDivider = new AddressDivider { HeightRequest = 15 };
            Grid.SetRow(dstDivider, 3);
            dstDivider.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            addressGrid.Children.Add(dstDivider);

            var dstAddress2 = new AddressLayoutV2
            {
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddress2, 4);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverProperty, "2");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 12d);
            dstAddress2.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreResources.Colors.Second);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconProperty, "\uF041");
            dstAddress2.SetValue(AddressLayoutV2.RightIconProperty, "\uF00D");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddress2.SetValue(AddressLayoutV2.FontSizeProperty, CoreResources.FontDimen.SmallPlus);
            dstAddress2.SetValue(AddressLayoutV2.TextColorProperty, BusinessResources.Colors.JalbeTorColorGray);
            dstAddress2.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm2.Text");
            dstAddress2.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm2.Command");
            dstAddress2.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            dstAddress2.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm2.RightCommand");
            addressGrid.Children.Add(dstAddress2);
            bookingGrid.Children.Add(addressGrid);

            // Note, promotion and call shortcuts
            var optionsFrame = new JFrame
            {
                Margin = new Thickness(10, 5),
                CornerRadius = 10,
                BackgroundColor = Color.White
            };
            Grid.SetRow(optionsFrame, 1);
            optionsFrame.SetValue(JFrame.BorderWidthProperty, 1f);
            optionsFrame.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");
            optionsFrame.SetValue(JFrame.BorderColorProperty, BusinessResources.Colors.ColorGrayLight);

            var optionsGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5) });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5) });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var noteStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = new Thickness(0, 5)
            };
            Grid.SetColumn(noteStack, 0);
            var noteTap = new TapGestureRecognizer();
            noteTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.NoteViewModel.Command");
            noteStack.GestureRecognizers.Add(noteTap);

            var noteIcon = new JIcon
            {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF044",
                FontSize = mediumSize,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            noteIcon.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.NoteViewModel.TextColor");
            noteStack.Children.Add(noteIcon);

            var noteLabel = new Label
            {
                Text = CoreResources.Strings.BookNotesTitle,
                FontSize = smallSize,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            noteLabel.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.NoteViewModel.TextColor");
            noteStack.Children.Add(noteLabel);
            optionsGrid.Children.Add(noteStack);

            var noteDivider = new HDivider
            {
                Color = BusinessResources.Colors.ColorGrayLight,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(noteDivider, 1);
            optionsGrid.Children.Add(noteDivider);

            var promotionStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = new Thickness(0, 5)
            };
            Grid.SetColumn(promotionStack, 2);
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionStack.GestureRecognizers.Add(promotionTap);

            var promotionIcon = new JIcon
            {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF06B",
                FontSize = mediumSize,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            promotionIcon.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionStack.Children.Add(promotionIcon);

            var promotionLabel = new Label
            {
                FontSize = smallSize,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            promotionLabel.SetBinding(Label.TextProperty, "ConfirmBookingProperty.PromotionViewModel.Text");
            promotionLabel.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionStack.Children.Add(promotionLabel);
            optionsGrid.Children.Add(promotionStack);

            var promotionDivider = new HDivider
            {
                Color = BusinessResources.Colors.ColorGrayLight,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(promotionDivider, 3);
            optionsGrid.Children.Add(promotionDivider);

            var callStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = new Thickness(0, 5)
            };
            Grid.SetColumn(callStack, 4);
            var callTap = new TapGestureRecognizer();
            callTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.CallButton.Command");
            callStack.GestureRecognizers.Add(callTap);

            var callIcon = new JIcon
            {
                FontFamily = CoreResources.FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF508",
                Color = BusinessResources.Colors.ColorGray,
                FontSize = mediumSize,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            callStack.Children.Add(callIcon);

            var callLabel = new Label
            {
                Text = CoreResources.Strings.BtnCall,
                FontSize = smallSize,
                TextColor = BusinessResources.Colors.TextColorDark,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            callStack.Children.Add(callLabel);
            optionsGrid.Children.Add(callStack);

            optionsFrame.Content = optionsGrid;
            bookingGrid.Children.Add(optionsFrame);

            // Booking button
            var bookingButton = new IconTextButton
            {
                HeightRequest = 42,
                Margin = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = BusinessResources.Colors.BookingButton,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bookingButton, 2);
            bookingButton.SetValue(Frame.CornerRadiusProperty, 8f);
            bookingButton.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");
            bookingButton.SetValue(IconTextButton.OrientationProperty, StackOrientation.Horizontal);
            bookingButton.SetValue(IconTextButton.IconFontFamilyProperty, CoreResources.FontFamilyCore.FontAwesome5Solid);
            bookingButton.SetValue(IconTextButton.IconTextProperty, "\uF1B9");
            bookingButton.SetValue(IconTextButton.IconColorProperty, Color.White);
            bookingButton.SetBinding(IconTextButton.CommandProperty, "Property.BookingButton.Command");
            bookingButton.SetBinding(IconTextButton.TextProperty, "Property.BookingButton.Text");
            bookingButton.SetValue(IconTextButton.TextColorProperty, Color.White);
            bookingButton.SetValue(IconTextButton.TextAttributesProperty, FontAttributes.Bold);
            bookingGrid.Children.Add(bookingButton);

            // Area not supported
            var notSupportGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(notSupportGrid, 2);
            notSupportGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Property.IsSupport", converter: invertBooleanConverter));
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

            bookingFrame.Content = bookingGrid;
            bottomGrid.Children.Add(bookingFrame);
            Children.Add(bottomGrid);
        }
    }
}
