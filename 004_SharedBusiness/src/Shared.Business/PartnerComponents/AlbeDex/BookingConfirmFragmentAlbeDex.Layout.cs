/*
 * Builds the booking-confirmation view in code: marker, vehicle bar, address rows, payment,
 * promotion and booking panel, each bound to view-model paths.
 */
using FFImageLoading.Forms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Shared.Core.Widget;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using rs = Shared.Core.Resources;
using BusinessResources = Shared.Business.Resources;

namespace Shared.Business.PartnerComponents.AlbeDex
{
    public partial class BookingConfirmFragmentAlbeDex : MainGrid
    {
        private void InitializeComponent()
        {
            InputTransparent = true;
            CascadeInputTransparent = false;
            Resources = new ResourceDictionary()
            {
                { "InvertBooleanConverter", new Core.Converter.InvertBooleanConverter() },
                { "EmptyTo0KConverter", new Shared.Business.Converter.EmptyTo0KConverter() },
                { "VisibilityCellGridConverter", new Shared.Core.Converter.VisibilityCellGridConverter() },
                { "IsValidPromotionConverter", new Shared.Business.Converter.IsValidPromotionConverter() },
                { "VisiblePositiveNumberConverter", new Shared.Core.Converter.VisiblePositiveNumberConverter() },
                { "NotEmptyConverter", new Shared.Core.Converter.NotEmptyConverter() },
            };
            BindingContext = new BookingConfirmFragmentAlbeDexViewModel();

            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition{Height = new GridLength(1, GridUnitType.Star)},
                new RowDefinition{Height = GridLength.Auto}, 
                new RowDefinition{Height = GridLength.Auto}, 
            };
            {
                var marker = new JImage()
                {
                    Source = BusinessResources.Images.IcMarkerStart,
                    VerticalOptions = LayoutOptions.Center, 
                    HorizontalOptions = LayoutOptions.Center,
                };
                Grid.SetRow(marker, 0);
                marker.SetBinding(JImage.TintColorProperty, new Binding(){ Path = "CenterMarkerViewModel.TintColor"});
                marker.SetBinding(IsVisibleProperty, new Binding(){ Path = "CenterMarkerViewModel.IsVisible"});
                Children.Add(marker);
            }

            {
                var imgMyLocation = new MapButton()
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(15, 0),
                    IconColor = rs.Colors.Primary,
                    Size = 30,
                    FontFamily = rs.FontFamilyCore.FontAwesome5ProLight,
                    IconText = "\uF601"
                };
                Grid.SetRow(imgMyLocation, 0);
                var tapMyLocation = new TapGestureRecognizer();
                tapMyLocation.SetBinding(TapGestureRecognizer.CommandProperty, new Binding() { Path = "Property.MyLocationViewModel.Command" });
                imgMyLocation.GestureRecognizers.Add(tapMyLocation);
                Children.Add(imgMyLocation);
            }

            {
                var showVehicle = new JFrame()
                {
                    Margin = new Thickness(8, 8, 8, 0),
                    BackgroundColor = Color.White,
                    CornerRadius = 10,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10, 8),
                };
                Grid.SetRow(showVehicle, 1);
                showVehicle.SetBinding(IsVisibleProperty, new Binding()
                {
                    Path = "Property.IsSupport"
                });
                var tapShowVehicle = new TapGestureRecognizer();
                tapShowVehicle.Tapped += TapGestureRecognizer_OnTapped;
                showVehicle.GestureRecognizers.Add(tapShowVehicle);
                
                {
                    var gridx = new Grid()
                    {
                        VerticalOptions = LayoutOptions.EndAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        RowSpacing = 0,
                    };
                    gridx.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition{Width = GridLength.Auto},
                    };

                    {
                        var gridShowTypeLabelVer = new Grid()
                        {
                            RowSpacing = 0,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                        };
                        Grid.SetRow(gridShowTypeLabelVer, 0);
                        Grid.SetColumn(gridShowTypeLabelVer, 0);
                        gridShowTypeLabelVer.RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition {Height = GridLength.Auto},
                        };
                        gridShowTypeLabelVer.ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition {Width = GridLength.Auto},
                            new ColumnDefinition {Width = GridLength.Auto},
                        };

                        var imgx = new Image()
                        {
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            WidthRequest = 28, HeightRequest = 28,
                            Source = BusinessResources.Images.LogoAbout,
                        };
                        Grid.SetRow(imgx, 0);
                        Grid.SetColumn(imgx, 0);
                        gridShowTypeLabelVer.Children.Add(imgx);

                        var lblCompanyName = new Label()
                        {
                            FontAttributes = FontAttributes.Bold,
                            TextColor = rs.Colors.Primary,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            FontSize = rs.FontDimen.MediumPlus,
                        };
                        Grid.SetColumn(lblCompanyName, 1);
                        lblCompanyName.SetBinding(Label.TextProperty, new Binding(){ Path = "CompanyName"});
                        gridShowTypeLabelVer.Children.Add(lblCompanyName);
                        
                        gridx.Children.Add(gridShowTypeLabelVer);
                    }
                    
                    {
                        var gridShowType = new Grid()
                        {
                            RowSpacing = 0,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                        };
                        Grid.SetRow(gridShowType, 0);
                        Grid.SetColumn(gridShowType, 1);
                        gridShowType.ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition {Width = GridLength.Auto},
                            new ColumnDefinition {Width = GridLength.Auto},
                            new ColumnDefinition {Width = GridLength.Auto},
                        };
                        var tapShowType = new TapGestureRecognizer();
                        tapShowType.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(){ Path = "ConfirmBookingProperty.ShowVehicleTypes"});
                        gridShowType.GestureRecognizers.Add(tapShowType);

                        var imgShowType = new CachedImageExtend
                        {
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            DownsampleToViewSize = true,
                            WidthRequest = 28,
                            HeightRequest = 28,
                        };
                        imgShowType.SetBinding(CachedImage.SourceProperty, new Binding()
                        {
                            Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleImage"
                        });
                        imgShowType.SetBinding(CachedImageExtend.TintColorProperty, new Binding()
                        {
                            Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.TintColor"
                        });
                        imgShowType.SetBinding(CachedImage.ErrorCommandProperty, new Binding()
                        {
                            Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.ErrorCommand"
                        });
                        Grid.SetColumn(imgShowType, 0);
                        gridShowType.Children.Add(imgShowType);

                        var lblTypeCharge = new Label()
                        {
                            FontSize = rs.FontDimen.Medium,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            FontAttributes = FontAttributes.Bold,
                            TextColor = rs.Colors.Primary,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalTextAlignment = TextAlignment.End
                        };
                        lblTypeCharge.SetBinding(Label.TextProperty, new Binding()
                        {
                            Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName"
                        });
                        Grid.SetRow(lblTypeCharge, 0);
                        Grid.SetColumn(lblTypeCharge, 1);
                        gridShowType.Children.Add(lblTypeCharge);

                        var btnTypeNext = new Label()
                        {
                            FontFamily = rs.FontFamilyCore.FontAwesome5ProLight, 
                            Text = "\uF063",
                            TextColor = rs.Colors.Primary,
                            FontSize = 16,
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                        };
                        Grid.SetRow(btnTypeNext, 0);
                        Grid.SetColumn(btnTypeNext, 2);
                        gridShowType.Children.Add(btnTypeNext);

                        gridx.Children.Add(gridShowType);
                    }
                    
                    showVehicle.Content = gridx;
                }

                Children.Add(showVehicle);
            }

            {
                var gridMain = new Grid()
                {
                    RowSpacing = 0,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                Grid.SetRow(gridMain, 2);
                gridMain.SizeChanged += OnSizeChanged;
                gridMain.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = GridLength.Auto},
                };

                var frameContent = new JFrame()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0),
                    Margin = new Thickness(10),
                    CornerRadius = 8,
                    InputTransparent = true,
                    CascadeInputTransparent = false,
                    BackgroundColor = Color.White,
                };
                Grid.SetRow(frameContent, 0);

                var infoOrder = new Grid()
                {
                    RowSpacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                infoOrder.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition{Height = GridLength.Auto}, 
                    new RowDefinition{Height = GridLength.Auto}, 
                    new RowDefinition{Height = GridLength.Auto}, 
                    new RowDefinition{Height = GridLength.Auto}, 
                    new RowDefinition{Height = GridLength.Auto}, 
                    new RowDefinition{Height = GridLength.Auto}, 
                };

                {
                    var gridPerAddress = new Grid()
                    {
                        RowSpacing = 0,
                        Padding = new Thickness(10, 5),
                    };
                    Grid.SetRow(gridPerAddress, 0);

                    var rowDivider2 = new RowDefinition();
                    rowDivider2.SetBinding(RowDefinition.HeightProperty, new Binding()
                    {
                        Path = "Property.DstAddressVm2.IsVisible",
                        Converter = (IValueConverter)Resources["VisibilityCellGridConverter"],
                        ConverterParameter = "15"
                    });
                    var rowAddress2 = new RowDefinition();
                    rowAddress2.SetBinding(RowDefinition.HeightProperty, new Binding()
                    {
                        Path = "Property.DstAddressVm2.IsVisible",
                        Converter = (IValueConverter)Resources["VisibilityCellGridConverter"],
                        ConverterParameter = "30"
                    });
                    gridPerAddress.RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition() { Height = new GridLength(30, GridUnitType.Absolute) },
                        new RowDefinition() { Height = new GridLength(15, GridUnitType.Absolute) },
                        new RowDefinition() { Height = new GridLength(30, GridUnitType.Absolute) },
                        rowDivider2,
                        rowAddress2,
                    };

                    {
                        var layout = new AddressLayoutV2()
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            LeftIconSize = 20,
                            TextColor = rs.Colors.Primary,
                            LeftIconColor = rs.Colors.Primary,
                            LeftIcon = "\uF2BD",
                            FontSize = rs.FontDimen.SmallPlus,
                            RightIconColor = rs.Colors.Primary,
                            RightIcon = "\uF002",
                            IsVisibleRight = true,
                        };
                        Grid.SetRow(layout, 0);
                        layout.SetBinding(AddressLayoutV2.TextProperty, new Binding()
                        {
                            Path = "Property.SrcAddressVm.Text"
                        });
                        layout.SetBinding(AddressLayoutV2.RightCommandProperty, new Binding(){ Path = "Property.SrcAddressVm.RightCommand"});
                        layout.SetBinding(AddressLayoutV2.CommandProperty, new Binding(){ Path = "Property.SrcAddressVm.Command"});
                        gridPerAddress.Children.Add(layout);
                    }
                    
                    {
                        var divider = new AddressDivider()
                        {
                            HeightRequest = 15,
                        };
                        Grid.SetRow(divider, 1);
                        gridPerAddress.Children.Add(divider);
                    }
                    
                    {
                        var layout = new AddressLayoutV2()
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            LeftIconOverColor = Color.White,
                            LeftIconOverSize = 13, 
                            LeftIconColor = rs.Colors.Second,
                            LeftIconSize = 22,
                            TextColor = BusinessResources.Colors.JalbeTorColorGray, 
                            FontSize = rs.FontDimen.SmallPlus,
                        };
                        Grid.SetRow(layout, 2);
                        layout.SetBinding(AddressLayoutV2.LeftIconOverProperty, new Binding()
                        {
                            Path = "Property.DstAddressVm.LeftIconOver"
                        });
                        layout.SetBinding(AddressLayoutV2.LeftIconProperty, new Binding()
                        {
                            Path = "Property.DstAddressVm.LeftIcon"
                        });
                        layout.SetBinding(AddressLayoutV2.TextProperty, new Binding()
                        {
                            Path = "Property.DstAddressVm.Text"
                        });
                        layout.SetBinding(AddressLayoutV2.CommandProperty, new Binding(){ Path = "Property.DstAddressVm.Command"});
                        layout.SetBinding(AddressLayoutV2.RightIconProperty, new Binding(){ Path = "Property.DstAddressVm.RightIcon"});
                        layout.SetBinding(AddressLayoutV2.IsVisibleRightProperty, new Binding(){ Path = "Property.DstAddressVm.IsVisibleRight"});
                        layout.SetBinding(AddressLayoutV2.RightCommandProperty, new Binding(){ Path = "Property.DstAddressVm.RightCommand"});
                        gridPerAddress.Children.Add(layout);
                    }
                    
                    {
                        var divider = new AddressDivider()
                        {
                            HeightRequest = 15,
                        };
                        Grid.SetRow(divider, 3);
                        divider.SetBinding(IsVisibleProperty, new Binding(){ Path = "Property.DstAddressVm2.IsVisible"});
                        gridPerAddress.Children.Add(divider);
                    }
                    
                    {
                        var layout = new AddressLayoutV2()
                        {
                            LeftIconOver = "2", 
                            Margin = new Thickness(0, 5, 0, 0),
                            LeftIconOverColor = Color.White,
                            LeftIconOverSize = 12, 
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            LeftIconColor = rs.Colors.Second,
                            LeftIcon = "\uF041",
                            HeightRequest = 30,
                            RightIcon = "\uF00D",
                            LeftIconSize = 22,
                            FontSize = rs.FontDimen.SmallPlus,
                            TextColor = BusinessResources.Colors.JalbeTorColorGray, 
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            IsVisibleRight = true,
                        };
                        Grid.SetRow(layout, 4);
                        layout.SetBinding(IsVisibleProperty, new Binding(){ Path = "Property.DstAddressVm2.IsVisible"});
                        layout.SetBinding(AddressLayoutV2.TextProperty, new Binding(){Path = "Property.DstAddressVm2.Text"});
                        layout.SetBinding(AddressLayoutV2.CommandProperty, new Binding(){ Path = "Property.DstAddressVm2.Command"});
                        layout.SetBinding(AddressLayoutV2.RightCommandProperty, new Binding(){ Path = "Property.DstAddressVm2.RightCommand"});
                        gridPerAddress.Children.Add(layout);
                    }
                    
                    infoOrder.Children.Add(gridPerAddress);
                }

                {
                    var gridBookingChoice = new Grid()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(20, 10, 10, 10),
                        ColumnSpacing = 0,
                    };
                    Grid.SetRow(gridBookingChoice, 3);
                    gridBookingChoice.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = GridLength.Auto},
                    };

                    {
                        var option = new Grid()
                        {
                            RowSpacing = 0,
                            ColumnSpacing = 10,
                            ColumnDefinitions = new ColumnDefinitionCollection()
                            {
                                new ColumnDefinition(){Width = GridLength.Auto},
                                new ColumnDefinition(){Width = GridLength.Auto},
                            }
                        };
                        var tapPaymentMethod = new TapGestureRecognizer();
                        tapPaymentMethod.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(){ Path = "PaymentMethodCommand"});
                        option.GestureRecognizers.Add(tapPaymentMethod);

                        {
                            var optionCash = new StackLayout()
                            {
                                Spacing = 0,
                            };
                            Grid.SetColumn(optionCash, 0);
                            Grid.SetRow(optionCash, 0);
                            optionCash.Children.Add(new Label()
                            {
                                FontSize = 17,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.Center,
                                HorizontalTextAlignment = TextAlignment.Start,
                                VerticalTextAlignment = TextAlignment.Center,
                                TextColor = rs.Colors.Primary,
                                Text = "\uF2E8",
                                FontFamily = rs.FontFamilyCore.FontAwesome5ProLight, 
                            });
                            option.Children.Add(optionCash);
                        }

                        {
                            var lblPaymentTitle = new Label()
                            {
                                FontSize = rs.FontDimen.MediumMinus,
                                Text = rs.Strings.BookPaymentTitle,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                TextColor = BusinessResources.Colors.JalbeTorColorGray,
                                VerticalTextAlignment = TextAlignment.Center,
                                MaxLines = 1,
                                LineBreakMode = LineBreakMode.TailTruncation,
                            };
                            Grid.SetColumn(lblPaymentTitle, 1);
                            option.Children.Add(lblPaymentTitle);
                        }

                        gridBookingChoice.Children.Add(option);
                    }

                    {
                        var gridPromotion = new Grid()
                        {
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            ColumnSpacing = 8,
                            ColumnDefinitions = new ColumnDefinitionCollection()
                            {
                                new ColumnDefinition(){Width = GridLength.Auto},
                                new ColumnDefinition(){Width = GridLength.Auto},
                            }
                        };
                        Grid.SetColumn(gridPromotion, 1);

                        {
                            var gridPromotion2 = new Grid()
                            {
                                ColumnSpacing = 4,
                                ColumnDefinitions = new ColumnDefinitionCollection()
                                {
                                    new ColumnDefinition(){Width = GridLength.Auto},
                                    new ColumnDefinition(){Width = GridLength.Auto},
                                }
                            };
                            Grid.SetColumn(gridPromotion2, 0);
                            var tapPromotion = new TapGestureRecognizer();
                            tapPromotion.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(){ Path = "ConfirmBookingProperty.PromotionViewModel.Command"});
                            gridPromotion2.GestureRecognizers.Add(tapPromotion);

                            {
                                var lblPromotionIcon = new JIcon()
                                {
                                    FontFamily = rs.FontFamilyCore.FontAwesome5ProLight,
                                    TextIcon = "\uF06B",
                                    FontSize = 13,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HorizontalOptions = LayoutOptions.Center,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                };
                                Grid.SetColumn(lblPromotionIcon, 0);
                                lblPromotionIcon.SetBinding(Label.TextColorProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.PromotionViewModel.TextColor"
                                });
                                lblPromotionIcon.SetBinding(IsVisibleProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.PromotionViewModel.Model",
                                    Converter = (IValueConverter)Resources["IsValidPromotionConverter"]
                                });
                                gridPromotion2.Children.Add(lblPromotionIcon);

                                var lblPromotionText = new Label()
                                {
                                    FontSize = rs.FontDimen.MediumMinus,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    MaxLines = 1,
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                };
                                Grid.SetColumn(lblPromotionText, 1);
                                lblPromotionText.SetBinding(Label.TextColorProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.PromotionViewModel.TextColor"
                                });
                                lblPromotionText.SetBinding(Label.TextProperty, new Binding(){ Path = "ConfirmBookingProperty.PromotionViewModel.Text"});
                                gridPromotion2.Children.Add(lblPromotionText);
                            }
                            gridPromotion.Children.Add(gridPromotion2);
                        }

                        {
                            var gridUtilities = new Grid()
                            {
                                ColumnSpacing = 0,
                                ColumnDefinitions = new ColumnDefinitionCollection()
                                {
                                    new ColumnDefinition(){Width = new GridLength(1, GridUnitType.Absolute)},
                                    new ColumnDefinition(){Width = new GridLength(36, GridUnitType.Absolute)},
                                }
                            };
                            Grid.SetColumn(gridUtilities, 1);
                            var tapUtilities = new TapGestureRecognizer();
                            tapUtilities.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(){ Path = "UtilitiesViewModel.Command"});
                            gridUtilities.GestureRecognizers.Add(tapUtilities);

                            var divider = new VDivider()
                            {
                                BackgroundColor = BusinessResources.Colors.JalbeTorColorGray,
                                HeightRequest = 20,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.Start,
                            };
                            Grid.SetColumn(divider, 0);
                            gridUtilities.Children.Add(divider);

                            var lblUtilities = new Label()
                            {
                                FontSize = 20,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalTextAlignment = TextAlignment.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                Padding = new Thickness(0, 2, 0, 0),
                                TextColor = BusinessResources.Colors.JalbeTorColorGray,
                                Text = "\uF39B",
                                FontFamily = rs.FontFamilyCore.FontAwesome5ProLight,
                            };
                            Grid.SetColumn(lblUtilities, 1);
                            gridUtilities.Children.Add(lblUtilities);

                            gridPromotion.Children.Add(gridUtilities);
                        }

                        gridBookingChoice.Children.Add(gridPromotion);
                    }

                    infoOrder.Children.Add(gridBookingChoice);
                }

                {
                    var border = new SfBorder()
                    {
                        Margin = new Thickness(10, 5),
                        CornerRadius = new Thickness(16),
                        HasShadow = false,
                        Padding = new Thickness(8),
                        BorderColor = Color.Transparent,
                        BackgroundColor = BusinessResources.Colors.BookingButton,
                    };
                    Grid.SetRow(border, 4);
                    border.SetBinding(IsVisibleProperty, new Binding()
                    {
                        Path = "Property.IsSupport"
                    });
                    {
                        var grid = new Grid()
                        {
                            Margin = new Thickness(8, 0, 0, 0),
                            ColumnDefinitions = new ColumnDefinitionCollection()
                            {
                                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                                new ColumnDefinition {Width = GridLength.Auto},
                            }
                        };
                        {
                            var stackLayout = new StackLayout()
                            {
                                Spacing = 0,
                            };
                            {
                                var stackLayout2 = new StackLayout()
                                {
                                    Spacing = 0,
                                };
                                stackLayout2.Children.Add(new Label()
                                {
                                    Text = rs.Strings.BookTotalAmountMoney,
                                    TextColor = Color.White,
                                    FontSize = rs.FontDimen.MediumMinus,
                                });
                                stackLayout.Children.Add(stackLayout2);
                            }
                            {
                                var stackPrice = new StackLayout()
                                {
                                    Padding = new Thickness(30, 0, 0, 0),
                                    Spacing = 0,
                                };
                                stackPrice.SetBinding(IsVisibleProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text",
                                    Converter = (IValueConverter)Resources["NotEmptyConverter"]
                                });

                                var lblTotalAmount = new Label()
                                {
                                    TextColor = Color.White,
                                    FontAttributes = FontAttributes.Bold,
                                    MaxLines = 1,
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    FontSize = rs.FontDimen.BodyPlus,
                                };
                                lblTotalAmount.SetBinding(Label.TextProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text"
                                });
                                stackPrice.Children.Add(lblTotalAmount);

                                var lblOriginPrice = new Label()
                                {
                                    TextColor = Color.LightGray,
                                    FontSize = rs.FontDimen.SmallPlus,
                                    TextDecorations = TextDecorations.Strikethrough
                                };
                                lblOriginPrice.SetBinding(Label.TextProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.OriginPrice"
                                });
                                lblOriginPrice.SetBinding(IsVisibleProperty, new Binding()
                                {
                                    Path = "ConfirmBookingProperty.ActiveVehicleTypeModel.ShowOriginPrice"
                                });
                                stackPrice.Children.Add(lblOriginPrice);

                                stackLayout.Children.Add(stackPrice);
                            }
                            grid.Children.Add(stackLayout);
                        }
                        {
                            var borderBooking = new SfBorder()
                            {
                                Margin = new Thickness(8, 0, 0, 0),
                                Padding = new Thickness(8),
                                CornerRadius = new Thickness(16),
                                HasShadow = false,
                                BorderColor = Color.Transparent,
                                BackgroundColor = BusinessResources.Colors.GalteTixOrange,
                            };
                            Grid.SetColumn(borderBooking, 1);
                            var tapBooking = new TapGestureRecognizer();
                            tapBooking.SetBinding(TapGestureRecognizer.CommandProperty, new Binding() { Path = "Property.BookingButton.Command" });
                            borderBooking.GestureRecognizers.Add(tapBooking);

                            var lblAccept = new Label()
                            {
                                TextColor = Color.White,
                                FontAttributes = FontAttributes.Bold,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Padding = new Thickness(16, 0),
                                TextTransform = TextTransform.Uppercase,
                                FontSize = rs.FontDimen.BodyPlus,
                            };
                            lblAccept.SetBinding(Label.TextProperty, new Binding() {Path = "Property.BookingButton.Text"});
                            borderBooking.Content = lblAccept;

                            grid.Children.Add(borderBooking);
                        }
                        border.Content = grid;
                    }
                    infoOrder.Children.Add(border);
                }

                {
                    var gridNotSupport = new Grid()
                    {
                        RowSpacing = 0,
                    };
                    Grid.SetRow(gridNotSupport, 4);
                    gridNotSupport.SetBinding(IsVisibleProperty, new Binding()
                    {
                        Path = "Property.IsSupport",
                        Converter = (IValueConverter)Resources["InvertBooleanConverter"]
                    });
                    gridNotSupport.RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition(){Height = GridLength.Auto}, 
                        new RowDefinition(){Height = GridLength.Auto}, 
                    };
                    var divider = new HDivider();
                    Grid.SetRow(divider, 0);
                    gridNotSupport.Children.Add(divider);

                    var lblNotSupport = new Label()
                    {
                        Text = rs.Strings.TitleNotSupport,
                        TextColor = Color.Crimson,
                        FontAttributes = FontAttributes.Bold,
                        Padding = new Thickness(20, 5, 10, 5),
                        FontSize = rs.FontDimen.MediumPlus,
                    };
                    Grid.SetRow(lblNotSupport, 1);
                    gridNotSupport.Children.Add(lblNotSupport);

                    infoOrder.Children.Add(gridNotSupport);
                }

                {
                    var gridRouteNotification = new Grid()
                    {
                        ColumnSpacing = 10,
                        Padding = new Thickness(20, 5, 10, 5),
                        ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition(){Width = GridLength.Auto},
                            new ColumnDefinition(){Width = GridLength.Auto},
                        }
                    };
                    Grid.SetRow(gridRouteNotification, 5);
                    gridRouteNotification.SetBinding(IsVisibleProperty, new Binding(){ Path = "Property.RouteNotification.IsVisible"});

                    var lblWarningIcon = new Label()
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontFamily = rs.FontFamilyCore.FontAwesome5Solid,
                        Text = "\uF071",
                        TextColor = rs.Colors.Primary,
                        FontSize = 15,
                    };
                    Grid.SetColumn(lblWarningIcon, 0);
                    gridRouteNotification.Children.Add(lblWarningIcon);

                    var lblRouteNotification = new Label()
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = BusinessResources.Colors.JalbeTorColorGray,
                        FontAttributes = FontAttributes.Bold,
                        FontSize = rs.FontDimen.Small,
                    };
                    Grid.SetColumn(lblRouteNotification, 1);
                    lblRouteNotification.SetBinding(Label.TextProperty, new Binding(){ Path = "Property.RouteNotification.Text"});
                    gridRouteNotification.Children.Add(lblRouteNotification);

                    infoOrder.Children.Add(gridRouteNotification);
                }

                frameContent.Content = infoOrder;
                gridMain.Children.Add(frameContent);

                Children.Add(gridMain);
            }
        }
    }
}
