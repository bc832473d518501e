/*
 * Drives a ride-booking confirmation screen: a pickup row, one or two destination rows, a
 * vehicle-type strip with per-vehicle prices, payment method, a utilities note and two nested
 * booking actions. Tapping an address row opens a search page, writes the chosen address into
 * ActiveBooked, redraws markers on MapManager, then calls CheckPriceAndSaleOffCode, whose success
 * callback rebuilds the vehicle strip from ActiveBooked.ChildPrices. SetContent creates
 * BookingConfirmProcess and _confirmProcess, which the appear, disappear, back-button, price and
 * booking paths all dereference, so it has to run before any of them. BookingCarByGarlaRen and
 * BookingCarByFixApp each validate the trip and payment, set BookTripType and hand off to
 * ActionBookCarV2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;
using Shared.Business.PartnerComponents.ZenmeRo7V2.Book;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    /// <summary>
    /// Passes itself to ConfirmProcess, BookingConfirmProcess, BookOtherViewModel,
    /// PaymentMethodViewModel and both nested booking classes, so those helpers call back into this
    /// instance through the implemented interfaces.
    /// </summary>
    public class ConfirmFragmentG7V3ViewModel : MainViewModel, IConfirmProcess, IBookingConfirmProcess, IBookOtherInject
    {
        private SfListViewViewModel<VehicleTypeModel> _vehicleTypeVm;
        private LabelViewModel<int> _utilitiesViewModel;
        /// <summary>
        /// Stays null until SetContent runs; lambdas created in the constructor read this property
        /// when they execute, so they see the instance assigned later.
        /// </summary>
        private BookingConfirmProcess BookingConfirmProcess { get; set; }

        private ConfirmProcess _confirmProcess;

        public SfListViewViewModel<VehicleTypeModel> VehicleTypeVm
        {
            get => _vehicleTypeVm;
            private set => SetProperty(ref _vehicleTypeVm, value);
        }

        public LabelViewModel<int> UtilitiesViewModel
        {
            get => _utilitiesViewModel;
            private set => SetProperty(ref _utilitiesViewModel, value);
        }

        private ConfirmFragmentParam Param { get; set; }
        public ConfirmFragmentProperty Property { get; set; }
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; }
        public PaymentMethodViewModel PaymentMethodVm { get; }
        public BookOtherViewModel BookOther { get; set; }

        public BookingCarByFixApp BookingCarByFix { get; set; }
        public BookingCarByGarlaRen GarlaRen { get; set; }

        /// <summary>
        /// Read once from configuration; when true, the first destination row's right button
        /// manages a second destination instead of reopening search.
        /// </summary>
        private readonly bool _isConfigDstAddress2;

        private readonly ConfirmConfig _confirmConfig;

        public ConfirmFragmentG7V3ViewModel()
        {
            // Has to be assigned before the Property initializer below, because InitToAddressVm
            // reads it while that initializer runs.
            _isConfigDstAddress2 = ConfigParam.GetBoolean("MODULE_ADD_DST_ADDRESS", false);
            _confirmConfig = ConfigParam.GetConfirmConfig();
            Property = new ConfirmFragmentProperty
            {
                TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500),
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
            }.InitVerticalPadding();
            BookingCarByFix = new BookingCarByFixApp(this);
            GarlaRen = new BookingCarByGarlaRen(this);
            ConfirmBookingProperty = new ConfirmBookingFragmentPropertyOfG7V2
            {
                PromotionViewModel = new PromotionViewModel(() =>
                {
                    // Both ConfirmBookingProperty and BookingConfirmProcess are resolved when the
                    // promotion is tapped; during this initializer ConfirmBookingProperty is not
                    // yet assigned, and BookingConfirmProcess is still null.
                    ConfirmBookingProperty.TappedPromotion(BookingConfirmProcess);
                }),
                CallButton = new LabelViewModel(() => { ConfirmBookingProperty.CallCompany(NextFragment); }, 500)
            }.UpdatePromotion().UpdateRouteNotification().InitActiveVehicleTypeModel();
            BookOther = new BookOtherViewModel(this);
            PaymentMethodVm = new PaymentMethodViewModel(this);
            InitUtilities();
            // Cards are sized from the device width minus 16, divided by 2.5: on a 360-wide device
            // each item is (360 - 16) / 2.5 = 137.6, so two and a half cards fit across.
            VehicleTypeVm = new SfListViewViewModel<VehicleTypeModel>(TappedVehicleType, 500)
            {
                ItemSize = (Utils.DeviceWidth - 16) / 2.5
            };
        }

        /// <summary>
        /// The stored Param is read only when the back button hands control to NextFragment.
        /// </summary>
        public void UpdateParam(ConfirmFragmentParam param)
        {
            Param = param;
        }

        private AddressLayoutViewModel InitToAddressVm()
        {
            AddressLayoutViewModel addressLayoutViewModel = new AddressLayoutViewModel(ShowViewSToAddress)
            {
                IsVisibleRight = false,
                LeftIcon = "\uF3C5",
                RightIcon = "\uF002",
                RightCommand = new DelegateCommand(ShowViewSToAddress, 500),
                LeftIconOver = string.Empty
            };

            // With the second destination enabled, the right button swaps to another icon and runs
            // TapRightDstAddressExecute, passing CheckPriceAndSaleOffCode as the follow-up action.
            if (_isConfigDstAddress2)
            {
                addressLayoutViewModel.RightIcon = "\uF067";
                addressLayoutViewModel.RightCommand = new DelegateCommand(() =>
                {
                    TapRightDstAddressExecute(MapManager, ActiveBooked, CheckPriceAndSaleOffCode);
                }, 500);
            }

            return addressLayoutViewModel;
        }

        /// <summary>
        /// Picks one of three actions in order: a set, non-origin second destination is swapped
        /// with the first; otherwise a set, non-origin first destination opens search for the
        /// second; otherwise search opens for the first. For example, with only DstAddress filled,
        /// the user is sent to pick DstAddress2.
        /// </summary>
        private void TapRightDstAddressExecute(Components.Home.Main.Maps.MapManager manager, ActiveBookedStore activeBooked, Action action)
        {
            if (!_isConfigDstAddress2)
            {
                ShowViewSToAddress();
                return;
            }

            if (activeBooked.DstAddress2 != null && !activeBooked.DstAddress2.IsOrigin())
            {
                Property.SwapAddress1ToAddress2(manager, activeBooked, action);
            }
            else if (activeBooked.DstAddress != null && !activeBooked.DstAddress.IsOrigin())
            {
                ShowViewSToAddress2();
            }
            else
            {
                ShowViewSToAddress();
            }
        }

        /// <summary>
        /// The second destination row starts hidden; tapping its body opens a search through
        /// Property, and its right button removes the address, hides the row again and reprices.
        /// </summary>
        private AddressLayoutViewModel InitToAddressVm2()
        {
            return new AddressLayoutViewModel(() =>
            {
                Property.ShowSearchDstAddress2(MapManager, ActiveBooked, CheckPriceAndSaleOffCode);
            })
            {
                RightCommand = new DelegateCommand(() =>
                {
                    Property.RemoveDstAddress2Execute(MapManager, ActiveBooked, () =>
                    {
                        Property.DstAddressVm2.IsVisible = false;
                        CheckPriceAndSaleOffCode();
                    });
                }, 500),
                IsVisible = false
            };
        }

        /// <summary>
        /// The utilities label opens the utilities modal, throttled to 500 ms like the other
        /// commands here.
        /// </summary>
        private void InitUtilities()
        {
            LabelViewModel<int> labelViewModel =
                new LabelViewModel<int>(ShowUtilitiesPage, 500) {TextColor = Colors.JalbeTorColorGray};
            UtilitiesViewModel = labelViewModel;
        }

        /// <summary>
        /// Closes the keyboard before pushing the modal; a note accepted there is written straight
        /// into ActiveBooked.Comment.
        /// </summary>
        private async void ShowUtilitiesPage()
        {
            NativeHelperService.Current.CloseKeyboard();
            await PageMap.Navigation.PushModalAsync(new BookingUtilitiesModal(new BookingUtilitiesParam
            {
                AcceptNote = s => { ActiveBooked.Comment = s; }
            }));
        }

        /// <summary>
        /// BookingConfirmProcess is created before ConfirmProcess starts, and the vehicle strip is
        /// first filled from the route without prices so it shows something before any price
        /// response arrives.
        /// </summary>
        protected override void SetContent()
        {
            BookingConfirmProcess = new BookingConfirmProcess(BookingPageViewModel, this);
            BookingPageViewModel.Header.SetBackHeader();
            _confirmProcess = new ConfirmProcess(BookingPageViewModel, this);
            _confirmProcess.Start();
            UpdateVehiclesByRoute();
            BookingUtils.ShowNoCarPopupCallPhone(BookingPageViewModel);
        }

        /// <summary>
        /// Vehicles are rebuilt on every appearance, so prices fetched while another page was on
        /// top are reflected.
        /// </summary>
        public override void OnAppearView()
        {
            _confirmProcess.OnAppearView();
            UpdateVehicles();
        }

        public override void OnDisappearView()
        {
            _confirmProcess.OnDisappearView();
        }

        protected override void SizeChanged(double width, double height)
        {
            // The bottom map padding equals this view's height, keeping markers and camera moves
            // clear of the panel that overlays the map.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height));
        }

        private void TapMyLocationExecute()
        {
            _confirmProcess.ActionLocationBtn();
        }

        private void ShowViewSFromAddress()
        {
            // After a pickup is chosen: label text, start marker, camera, route source coordinates
            // and finally a price check, so the check runs against the updated route.
            SearchFromAddress(address =>
            {
                Property.SetFromAddressText(string.Format(Strings.SrcAddressDisplay, address.GetDisplayAddress()));
                MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
                MapManager.MoveCenterCamera(ActiveBooked.SrcAddress, null);
                ActiveBooked.UpdateRouteBySourceAdd(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
                CheckPriceAndSaleOffCode();
            });  
        }

        private void ShowViewSToAddress()
        {
            SearchToAddress(address =>
            {
                Property.SetDstAddressTextAndRightIcon(address.GetDisplayAddress());
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, address.Name, Property.DstAddressVm.Marker);
                // The fixed-price booking button becomes visible only once a destination is chosen
                // and the confirm config enables fixed prices.
                BookingCarByFix.Button.IsVisible = _confirmConfig.IsFixPrice;
                CheckPriceAndSaleOffCode();
            });
        }

        /// <summary>
        /// The search page defaults to the device's current session coordinates; HandleAddress
        /// writes ActiveBooked.SrcAddress before invoking the callback, so the callback reads the
        /// updated store.
        /// </summary>
        private void SearchFromAddress(Action<BaAddress> action = null)
        {
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams()
            {
                CurrentAddress = ActiveBooked.SrcAddress,
                DefaultAddress = new Address
                {
                    Lat = SessionStore.CurrentLat.Float(),
                    Lng = SessionStore.CurrentLng.Float()
                },
                Source = SourceSearch.From,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.SrcAddress = address;
                    action?.Invoke(ActiveBooked.SrcAddress);
                }
            }));
        }

        /// <summary>
        /// Defaults to the pickup address and stores the result in ActiveBooked.DstAddress before
        /// running the callback.
        /// </summary>
        private void SearchToAddress(Action<BaAddress> action = null)
        {
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams()
            {
                CurrentAddress = ActiveBooked.DstAddress,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.DstAddress = address;
                    action?.Invoke(ActiveBooked.DstAddress);
                }
            }));
        }

        /// <summary>
        /// Same flow as SearchToAddress but reads and writes ActiveBooked.DstAddress2.
        /// </summary>
        private void SearchToAddress2(Action<BaAddress> action = null)
        {
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams()
            {
                CurrentAddress = ActiveBooked.DstAddress2,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.DstAddress2 = address;
                    action?.Invoke(ActiveBooked.DstAddress2);
                }
            }));
        }

        private void ShowViewSToAddress2()
        {
            SearchToAddress2(address =>
            {
                Property.SetDstAddress2TextAndRightIcon(address.GetDisplayAddress());
                MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, address.Name);
                CheckPriceAndSaleOffCode();
            });
        }

        /// <summary>
        /// An open popup is closed first and false is returned so the screen stays; otherwise the
        /// trip, nearby-car updates and active region are reset before NextFragment decides the
        /// back navigation with Param.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
                return false;
            }

            ActiveBooked.ResetOrderTrip();
            _confirmProcess.StopNearCarRealtime();
            ActiveBooked.ResetActiveRegion();
            return NextFragment.OnBackPressedConfirmFragment(ActiveBooked, Param);
        }

        /// <summary>
        /// A promotion store whose code is empty selects Remove; a null store or one with a code
        /// selects ShowAll. Either way the vehicle strip is rebuilt before the caller's callback
        /// gets the result.
        /// </summary>
        public void ShowDirections(Action<bool> callback = null)
        {
            if (ActiveBooked.PromotionStore != null && string.IsNullOrEmpty(ActiveBooked.PromotionStore.Code))
            {
                BookingConfirmProcess.ShowDirections(b =>
                {
                    UpdateVehicles();
                    callback?.Invoke(b);
                }, PromotionActionType.Remove);
            }
            else
            {
                BookingConfirmProcess.ShowDirections(b =>
                {
                    UpdateVehicles();
                    callback?.Invoke(b);
                }, PromotionActionType.ShowAll);
            }
        }

        public void RemoveDirections()
        {
            BookingConfirmProcess.RemoveDirections();
        }

        /// <summary>
        /// Used as the follow-up after every address change; IsChangeAddress and a waiting dialog
        /// are requested, and UpdateVehicles runs on success.
        /// </summary>
        public async void CheckPriceAndSaleOffCode()
        {
            await BookingConfirmProcess.CheckPriceAndSaleOffCodeAsync(new PriceAndSaleOffCodeParam
            {
                PromotionActionType = PromotionActionType.ShowAll,
                IsChangeAddress = true,
                IsWaitingDialog = true,
                CallSuccess = UpdateVehicles
            });
        }

        /// <summary>
        /// With no child prices yet it falls back to the price-less route list; otherwise each
        /// route vehicle is paired with the price whose CarType equals its VehicleId.
        /// </summary>
        private void UpdateVehicles(bool isUpdate = true)
        {
            if (ActiveBooked.ChildPrices.Empty())
            {
                UpdateVehiclesByRoute();
                return;
            }

            var vehicles = SessionStore.ActiveBooked.Route?.VehicleTypes;
            if (vehicles == null || vehicles.Count == 0)
            {
                VehicleTypeVm.IsVisible = false;
                return;
            }

            VehicleTypeVm.IsVisible = true;
            VehicleTypeVm.DataSet = vehicles.Select(vehicle =>
            {
                // When no price matches, both formatters receive null and return an empty string,
                // so that card shows no price.
                var price = ActiveBooked.ChildPrices.Find(item => item.CarType == vehicle.VehicleId);
                var priceEstimate = FormatPriceByPromotionOfAllVehicle(ActiveBooked.DistanceAb, price);
                return new VehicleTypeModel(vehicle)
                {
                    PriceEstimate = new LabelLabelViewModel<string, string, double>(null)
                    {
                        Text = priceEstimate
                    },
                    WithPriceV3 = price,
                    OriginPrice = FormatOriginalPrice(price)
                };
            }).ToObservableCollection();
        }

        /// <summary>
        /// Builds cards from the route's vehicle types only, with an empty price label; an absent
        /// or empty list hides the strip.
        /// </summary>
        private void UpdateVehiclesByRoute()
        {
            var vehicles = SessionStore.ActiveBooked.Route?.VehicleTypes;
            if (vehicles == null || vehicles.Count == 0)
            {
                VehicleTypeVm.IsVisible = false;
                return;
            }

            VehicleTypeVm.IsVisible = true;
            VehicleTypeVm.DataSet = vehicles.Select(type => new VehicleTypeModel(type)
            {
                PriceEstimate = new LabelLabelViewModel<string, string, double>(null) {Text = string.Empty}
            }).ToObservableCollection();
        }

        /// <summary>
        /// Định dạng giá trị
        /// </summary>
        private static string FormatOriginalPrice(VehicleWithPriceV3 withPrice)
        {
            // The driver price range is shown only when it differs from the displayed price range,
            // e.g. Price 80000 to 90000 against DriverPrice 100000 to 110000 yields the 100000 to
            // 110000 range; identical pairs give an empty string.
            if (withPrice  is null)
            {
                return string.Empty;
            }

            if (withPrice.DriverPrice == withPrice.Price && withPrice.MaxPrice == withPrice.DriverMaxPrice)
            {
                return string.Empty;
            }

            return FormatMinMaxMoney(withPrice.DriverPrice, withPrice.DriverMaxPrice);
        }

        /// <summary>
        /// Định dạng giá trị đã được khuyến mãi hiển thị trên thẻ xe
        /// </summary>
        private static string FormatPriceByPromotionOfAllVehicle(int distanceAb, VehicleWithPriceV3 activeVehicle)
        {
            // A zero or negative trip distance or a missing price yields no text, as does a price
            // whose four amounts are all zero.
            if (distanceAb <= 0 || activeVehicle is null)
            {
                return string.Empty;
            }

            if (activeVehicle.Price == 0 && activeVehicle.MaxPrice == 0 &&
                activeVehicle.DriverPrice == 0 && activeVehicle.DriverMaxPrice == 0)
            {
                return string.Empty;
            }

            return FormatMinMaxMoney(activeVehicle.Price, activeVehicle.MaxPrice);
        }

        private static string FormatMinMaxMoney(int min, int max)
        {
            // A single amount is printed when min is negative, max is zero or negative, or both
            // are equal; e.g. (50000, 0) prints only 50000, while (50000, 70000) prints both
            // joined by " - ".
            if (min < 0 || max <= 0 || min == max)
            {
                return min.FormatMoneyByThousand();
            }

            return min.FormatMoneyByThousand() + " - " + max.FormatMoneyByThousand();
        }

        private void TappedVehicleType(VehicleTypeModel obj)
        {
            // The selected card uses ConfirmProcess's formatter, which also takes the fixed-price
            // flag, instead of the local one used for the strip; a fresh VehicleTypeModel is built
            // and the chosen model is stored in ActiveBooked.VehicleType.
            var priceEstimate = ConfirmProcess.FormatPriceByPromotionOfAllVehicle(ActiveBooked.DistanceAb,
                obj.WithPriceV3, _confirmConfig.IsFixPrice);
            ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(obj.Model)
            {
                PriceEstimate = new LabelLabelViewModel<string, string, double>(null)
                {
                    Text = priceEstimate
                },
                WithPriceV3 = obj.WithPriceV3
            };
            ActiveBooked.VehicleType = obj.Model;
        }

        public PaymentTypesItem GetCurrentPayment()
        {
            return PaymentMethodVm.View.Model;
        }

        public void UpdatePaymentMethod(PaymentTypesItem paymentCard)
        {
            // A null card falls back to a cash payment item labelled with the default payment
            // title.
            PaymentMethodVm.UpdateView(paymentCard ?? new PaymentTypesItem
            {
                PaymentType = PaymentAppId.Cash,
                PaymentName = Strings.BookPaymentTitle
            });
        }

        /// <summary>
        /// Standard booking action; both commands ignore repeat taps within 2000 ms.
        /// </summary>
        public class BookingCarByGarlaRen
        {
            private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
            public DelegateCommand BookingCarCommand { get; set; }
            private ConfirmFragmentG7V3ViewModel ViewModel { get;}
            public DelegateCommand ShowDetailCommand { get; set; }

            public BookingCarByGarlaRen(ConfirmFragmentG7V3ViewModel viewModel)
            {
                ViewModel = viewModel;
                BookingCarCommand = new DelegateCommand(BookingCar, 2000);
                ShowDetailCommand = new DelegateCommand(ShowPriceEstimateExecute, 2000);
            }

            /// <summary>
            /// Booking proceeds only if the trip passes BookingUtils validation and the payment
            /// method check reports valid.
            /// </summary>
            private void BookingCar()
            {
                if (!BookingUtils.IsValidateBookCar(ActiveBooked))
                {
                    return;
                }

                ViewModel.PaymentMethodVm.CheckPaymentMethod(isValid =>
                {
                    if (!isValid)
                    {
                        return;
                    }
                    // Set just before ActionBookCarV2 so the request is sent as a Free trip type.
                    ActiveBooked.BookTripType = BookTripType.Free;
                    ViewModel.BookingConfirmProcess.ActionBookCarV2(IsValidateBookCar);
                });

            }

            /// <summary>
            /// Runs as the ActionBookCarV2 callback: resets priority, stops nearby-car updates
            /// through the outer instance's private field, refreshes payment state and records the
            /// other-user passenger with the chosen payment.
            /// </summary>
            private void IsValidateBookCar(ActionBookCarEnum e)
            {
                ActiveBooked.Priority = Priority.Normal;
                ViewModel._confirmProcess.StopNearCarRealtime();
                ViewModel.PaymentMethodVm.UpdateBeforeViewCar();
                BookingUtils.SaveOtherUserToHistory(ActiveBooked.OtherUser, ViewModel.PaymentMethodVm.View.Model);
            }

            private void ShowPriceEstimateExecute()
            {
                // Opens the price modal for the currently active vehicle, passing false; the
                // fixed-price class passes true.
                PageMap.ShowPaymentPriceModal(ViewModel.ConfirmBookingProperty.ActiveVehicleTypeModel,
                    SessionStore.ActiveBooked, false);
            }
        }

        /// <summary>
        /// Fixed-price booking action; the button starts visible only when a valid destination
        /// exists and fixed pricing is configured, and ShowViewSToAddress updates it later.
        /// </summary>
        public class BookingCarByFixApp
        {
            private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
            public ViewViewModel Button { get; set; }
            private ConfirmFragmentG7V3ViewModel ViewModel { get;}
            public DelegateCommand ShowDetailCommand { get; set; }

            public BookingCarByFixApp(ConfirmFragmentG7V3ViewModel viewModel)
            {
                ViewModel = viewModel;
                Button = new ViewViewModel(BookingCarByAppExecute, 2000)
                {
                    IsVisible = ActiveBooked.IsValidDstAddress() && viewModel._confirmConfig.IsFixPrice
                };
                ShowDetailCommand = new DelegateCommand(ShowPriceEstimateExecute, 2000);
            }

            private void BookingCarByAppExecute()
            {
                BookingCar();
            }

            private void BookingCar()
            {
                if (!BookingUtils.IsValidateBookCar(ActiveBooked))
                {
                    return;
                }

                // Adds a check that the selected vehicle has a required price; the supplied
                // callback reruns a price check, without the address-change flag, and booking
                // stops if the check fails.
                if (!BookingUtils.IsValidateVehicleRequirePrice(ActiveBooked, async () =>
                {
                    await ViewModel.BookingConfirmProcess.CheckPriceAndSaleOffCodeAsync(
                        new PriceAndSaleOffCodeParam
                        {
                            PromotionActionType = PromotionActionType.ShowAll,
                            IsWaitingDialog = true
                        });
                }))
                {
                    return;
                }

                ViewModel.PaymentMethodVm.CheckPaymentMethod(isValid =>
                {
                    if (!isValid) return;
                    // Marks the request as FixApp so ActionBookCarV2 books at the app's fixed
                    // price.
                    ActiveBooked.BookTripType = BookTripType.FixApp;
                    ViewModel.BookingConfirmProcess.ActionBookCarV2(IsValidateBookCar);
                });
            }

            private void IsValidateBookCar(ActionBookCarEnum e)
            {
                ActiveBooked.Priority = Priority.Normal;
                ViewModel._confirmProcess.StopNearCarRealtime();
                ViewModel.PaymentMethodVm.UpdateBeforeViewCar();
                BookingUtils.SaveOtherUserToHistory(ActiveBooked.OtherUser, ViewModel.PaymentMethodVm.View.Model);
            }

            private void ShowPriceEstimateExecute()
            {
                PageMap.ShowPaymentPriceModal(ViewModel.ConfirmBookingProperty.ActiveVehicleTypeModel,
                    SessionStore.ActiveBooked, true);
            }
        }
    }
}
