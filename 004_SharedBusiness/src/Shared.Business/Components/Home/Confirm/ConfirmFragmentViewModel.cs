/*
 * Drives the trip confirmation screen: the pickup point and up to two destinations, vehicle and
 * promotion, optional booking for another person, and either an immediate or a scheduled booking.
 * The constructor builds both property objects and subscribes to "UpdateBookSchedule" messages.
 * SetContent later creates BookingConfirmProcess and ConfirmProcess, which the commands, view
 * events and back handling depend on. Each address change updates markers and reruns the price and
 * promotion check through BookingConfirmProcess. The button text tells the two modes apart: once a
 * time is picked it no longer equals Strings.BookTaxiBtn, and BookingCar then stores a schedule
 * instead of booking now.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm.BookSchedule;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.XForms.Core;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmFragmentViewModel: MainViewModel, IBookingConfirmProcess, IConfirmProcess
    {
        public ConfirmFragmentParam Param { get; set; }

        /// <summary>
        /// Starts as Strings.BookTaxiBtn; BookingCar compares against that exact string to choose
        /// an immediate booking over a scheduled one.
        /// </summary>
        private string _textBookTaxiBtn = Strings.BookTaxiBtn;
        
        public string TextBookTaxiBtn
        {
            get => _textBookTaxiBtn;
            set => SetProperty(ref _textBookTaxiBtn, value);
        }

        /// <summary>
        /// Set only by OnBookSchedule and read by BookingCarScheduler.
        /// </summary>
        private DateTime _bookScheduleDate;

        /// <summary>
        /// Null until SetContent runs; the appear, disappear, location and back handlers call it.
        /// </summary>
        private ConfirmProcess _confirmProcess;
        
        public BookingConfirmProcess BookingConfirmProcess { get; private set; }
        
        public ConfirmConfig ConfirmConfig { get; }
        
        /// <summary>
        /// True when the session holds a stored schedule, which makes ShowSchedule open the
        /// existing-schedule popup instead of the time picker.
        /// </summary>
        private bool _isBookingSchedule;

        private bool _isVisibleCell;

        public bool IsVisibleCell
        {
            get => _isVisibleCell;
            set => SetProperty(ref _isVisibleCell, value);
        }

        public ConfirmFragmentProperty Property { get; set; }
        
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; }
        
        public DelegateCommand<VehicleTypeModel> ShowCostDetailPopupCommand { get; }

        public ConfirmFragmentViewModel()
        {
            ConfirmConfig = ConfigParam.GetConfirmConfig();
            // The schedule entry is shown only when MODULE_BOOK_SCHEDULE is configured;
            // CheckValidBookSchedule returns early otherwise.
            Property = new ConfirmFragmentProperty
            {
                TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500),
                BookingCarCommand = new DelegateCommand(BookingCar, 2000),
                BookScheduleCommand = new DelegateCommand(OnBookSchedule, 500),
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                BookSchedule = new ConfirmIconTextViewModel(ShowSchedule)
                {
                    IsVisible = ConfigParam.GetBoolean("MODULE_BOOK_SCHEDULE")
                },
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2()
            };
            // These lambdas read ConfirmBookingProperty, BookingConfirmProcess and NextFragment
            // when tapped, not at construction, so a tap sees the BookingConfirmProcess that
            // SetContent creates later.
            ConfirmBookingProperty = new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() =>
                {
                    ConfirmBookingProperty.TappedPromotion(BookingConfirmProcess);
                }),
                CallButton = new LabelViewModel(() =>
                {
                    ConfirmBookingProperty.CallCompany(NextFragment);
                }, 500)
            }
                .InitVehicleType()
                .UpdatePromotion()
                .UpdateRouteNotification()
                .UpdateNote(ActiveBooked.Comment)
                .UpdateBookForOther(ActiveBooked?.OtherUser?.Phone, !string.IsNullOrWhiteSpace(ActiveBooked?.OtherUser?.Phone));
            // Keeps whatever InitActiveVehicleTypeModel returns as the property.
            ConfirmBookingProperty = ConfirmBookingProperty.InitActiveVehicleTypeModel();
            ShowCostDetailPopupCommand = new DelegateCommand<VehicleTypeModel>(ShowCostDetailPopupExecute, 500);
            CheckValidBookSchedule();
            // Removes any earlier subscription of this instance before adding a new one, so a
            // schedule saved anywhere rechecks this screen's schedule state.
            MessagingCenter.Unsubscribe<Storage.Bo.BookSchedule>(this, "UpdateBookSchedule");
            MessagingCenter.Subscribe<Storage.Bo.BookSchedule>(this, "UpdateBookSchedule", sender =>
            {
                CheckValidBookSchedule();
            });
            // Sets the initial cell visibility; VisibleBookForOther recomputes it after the config
            // lookup.
            SetVisibleCellCallPhoneOrOtherBook();
        }

        private AddressLayoutViewModel InitToAddressVm()
        {
            return new AddressLayoutViewModel(ShowViewSToAddress)
            {
                RightCommand = new DelegateCommand(RightToAddressExecute, 500)
            };
        }
        
        private AddressLayoutViewModel InitToAddressVm2()
        {
            return new AddressLayoutViewModel(ShowViewSToAddress2)
            {
                RightCommand = new DelegateCommand(RightToAddress2Execute, 500),
                IsVisible = false
            };
        }

        private void ShowCostDetailPopupExecute(VehicleTypeModel model)
        {
            PageMap.ShowPaymentPriceModal(model, ActiveBooked);
        }

        public async void UpdateParam(ConfirmFragmentParam param)
        {
            // Param supplies the DateTimePicker, so it must be set before the schedule handlers
            // run.
            Param = param;
        }

        protected override async void SetContent()
        {
            // Both processes need BookingPageViewModel, so they are built here rather than in the
            // constructor.
            BookingConfirmProcess = new BookingConfirmProcess(BookingPageViewModel, this);
            BookingPageViewModel.Header.SetBackHeader();

            _confirmProcess = new ConfirmProcess(BookingPageViewModel, this);
            _confirmProcess.Start();
            BookingUtils.ShowNoCarPopupCallPhone(BookingPageViewModel);

            VisibleBookForOther();
        }

        void SetVisibleCellCallPhoneOrOtherBook()
        {
            IsVisibleCell = ConfirmBookingProperty.CallButton.IsVisible || ConfirmBookingProperty.BookForOther.IsVisible;
        }
        /// <summary>
        /// When the config allows booking for others, the server setting decides whether that
        /// option shows; the call button shows only while it is hidden, and the cell shows if
        /// either one does.
        /// </summary>
        protected virtual async void VisibleBookForOther()
        {
            if (ConfirmBookingProperty.ConfirmConfig.IsOtherBook)
            {
                var response = await OtherBookingUtils.GetUserBookForOtherConfig();
                ConfirmBookingProperty.BookForOther.IsVisible = response.IsBookForOtherEnable;
            }

            ConfirmBookingProperty.CallButton.IsVisible = !ConfirmBookingProperty.BookForOther.IsVisible;
            SetVisibleCellCallPhoneOrOtherBook();
        }

        public override void OnAppearView()
        {
            _confirmProcess.OnAppearView();
        }

        public override void OnDisappearView()
        {
            _confirmProcess.OnDisappearView();
        }

        /// <summary>
        /// Preselects a time 15 minutes ahead, rounded up to 5 minutes. For example, 09:03 becomes
        /// 09:18, giving "09" and "20". 10:42 becomes 10:57; because that minute is above 55, it
        /// moves to 11:00 so rounding never reaches 60. The list holds the hour, the minute and the
        /// current-day label, matching what OnBookSchedule parses.
        /// </summary>
        private void UpdateScheduleDefault()
        {
            var itemsSource = new ObservableCollection<object>();
            var currentDate = DateTime.Now.AddMinutes(15);
            if (currentDate.Minute > 55)
            {
                currentDate = currentDate.AddHours(1);
                currentDate = currentDate.AddMinutes(-currentDate.Minute);
            }

            if (currentDate.Hour < 10)
                itemsSource.Add("0" + currentDate.Hour.ToString());
            else
                itemsSource.Add(currentDate.Hour.ToString());

            var minute = currentDate.Minute % 5 > 0 ? (currentDate.Minute / 5) * 5 + 5 : currentDate.Minute;
            if (minute < 10)
                itemsSource.Add("0" + minute.ToString());
            else
                itemsSource.Add(minute.ToString());

            string currentDay = Strings.BookConfirmScheduleCurrentDay;
            itemsSource.Add(currentDay);
            Param.DateTimePicker.SelectedItem = itemsSource;
        }

        protected override void SizeChanged(double width, double height)
        {
            // Pads the map's bottom edge by the reported height plus 64.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height + 64));
        }

        private void TapMyLocationExecute()
        {
            _confirmProcess.ActionLocationBtn();
        }

        private void ShowViewSFromAddress()
        {
            // After a new pickup point, this redraws the start marker, centres the camera on it,
            // rebuilds the route from its coordinates and rechecks the price with the
            // address-change flag set.
            BookingUtils.SearchFromAddress(async address =>
            {
                Property.SetFromAddressText(string.Format(Strings.SrcAddressDisplay, address.GetDisplayAddress()));
                MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
                MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
                ActiveBooked.UpdateRouteBySourceAdd(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
                CheckPriceAndSaleOffCodeAsync(PromotionActionType.SearchPlace, true);
            });
        }

        private void ShowViewSToAddress()
        {
            BookingUtils.SearchToAddress(async address =>
            {
                // Unlike a pickup change, a destination change resets the promotion before the
                // price is rechecked.
                Property.SetDstAddressTextAndRightIcon(address.GetDisplayAddress());
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, address.Name, markerInfo: Property.DstAddressVm.Marker);
                ActiveBooked.ResetPromotion();
                CheckPriceAndSaleOffCodeAsync(PromotionActionType.SearchPlace, true);
            });
        }

        /// <summary>
        /// Async void wrapper, so callers do not wait for the price check to finish.
        /// </summary>
        private async void CheckPriceAndSaleOffCodeAsync(PromotionActionType type, bool isChangeAddress)
        {
            await BookingConfirmProcess.CheckPriceAndSaleOffCodeAsync(type, isChangeAddress);
        }

        private void ShowViewSToAddress2()
        {
            BookingUtils.SearchToAddress2(async address =>
            {
                Property.SetDstAddress2TextAndRightIcon(address.GetDisplayAddress());
                MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, address.Name);
                ActiveBooked.ResetPromotion();
                CheckPriceAndSaleOffCodeAsync(PromotionActionType.SearchPlace, true);
            });
        }

        private void BookingCar()
        {
            // Rejects routes whose points IsBetweenLatLng treats as the same. If pickup and first
            // destination match, the message depends on the second destination: an empty one gives
            // FirstDestinationIsTheSameAsStartPoint, while a null or filled one gives
            // ErrorSameRoute. Next, matching first and second destinations give ErrorSameRoute2.
            if(ActiveBooked.IsValidDstAddress() && MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng))
            {
                if (ActiveBooked.DstAddress2?.IsEmpty() ?? false)
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint);
                else
                    Toast.Show(Strings.ErrorSameRoute);
            }
            else if(ActiveBooked.IsValidDstAddress() && ActiveBooked.IsValidDstAddress2() && MapUtils.IsBetweenLatLng(ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng, ActiveBooked.DstAddress2.Lat, ActiveBooked.DstAddress2.Lng))
            {
                Toast.Show(Strings.ErrorSameRoute2);
            }
            else
            {
                // Any text other than BookTaxiBtn means OnBookSchedule picked a time, so the
                // booking is scheduled.
                if(!TextBookTaxiBtn.Equals(Strings.BookTaxiBtn))
                {
                    BookingCarScheduler();
                }
                else
                {
                    // Stops the nearby-car updates before booking. A NoPrice result reruns the
                    // price check without the address-change flag, and Success resets the priority
                    // to Normal.
                    _confirmProcess.StopNearCarRealtime();
                    BookingConfirmProcess.ActionBookCar((e) =>
                    {
                        if(e == ActionBookCarEnum.NoPrice)
                        {
                            CheckPriceAndSaleOffCodeAsync(PromotionActionType.SearchPlace, false);
                        }
                        else if(e == ActionBookCarEnum.Success)
                        {
                            ActiveBooked.Priority = Priority.Normal;
                        }
                    });
                }
            }
        }

        private async void BookingCarScheduler()
        {
            // Does nothing when RegisterBookingSchedule rejects the chosen time.
            var isValidTime = await BookScheduleViewModel.RegisterBookingSchedule(_bookScheduleDate);
            if (isValidTime)
            {
                var minPrice = 0;
                var maxPrice = 0;
                var minPriceDriver = 0;
                var maxPriceDriver = 0;
                // Min and max both take the single child price for the chosen vehicle, with
                // negatives clamped to 0 and 0 when no child price matches. For example, Price
                // 120000 sets both to 120000, and Price -1 sets both to 0; DriverPrice fills the
                // Init pair the same way.
                var childPrice = ActiveBooked.ChildPrices?.Find(item => item.CarType == ActiveBooked.VehicleType.VehicleId);
                if(childPrice != null)
                {
                    minPrice = childPrice.Price < 0 ? 0 : childPrice.Price;
                    maxPrice = childPrice.Price < 0 ? 0 : childPrice.Price;
                    minPriceDriver = childPrice.DriverPrice < 0 ? 0 : childPrice.DriverPrice;
                    maxPriceDriver = childPrice.DriverPrice < 0 ? 0 : childPrice.DriverPrice;
                }
                var bookScheduler = new Storage.Bo.BookSchedule
                {
                    CompanyId = ActiveBooked.Company.CompanyKey,
                    PromotionCode = ActiveBooked.PromotionStore.Code,
                    PromotionType = (int) ActiveBooked.PromotionStore.PromoteFormat,
                    PromotionMoney = ActiveBooked.PromotionStore.MoneySale,
                    PromotionPercent = ActiveBooked.PromotionStore.PercentSale,
                    ScheduleDate = _bookScheduleDate,
                    VehicleTypeId = ActiveBooked.VehicleType.VehicleId,
                    PriceMin = minPrice,
                    PriceMax = maxPrice,
                    PriceMinInit = minPriceDriver,
                    PriceMaxInit = maxPriceDriver,
                    FromAddress = ActiveBooked.SrcAddress,
                    ToAddress = ActiveBooked.DstAddress,
                    ToAddress2 = ActiveBooked.DstAddress2,
                    Note = ActiveBooked.Comment
                };
                // Saves locally, then refreshes the session copy from the active record that
                // CheckValidBookSchedule reads.
                BookScheduleDao.Insert(bookScheduler);
                SessionStore.Current.BookSchedule = BookScheduleDao.GetActive();
                ActiveBooked.ResetComment();
                ActiveBooked.ResetOtherUser();
                await UnitDialog.Get().SetMessage(Strings.BookedTaxiScheduleSuccess).SetAcceptLabel(Strings.AcceptBtn)
                    .SetAcceptAction(p =>
                    {
                        // Broadcasting runs CheckValidBookSchedule in every subscriber, this one
                        // included, before returning to the booking fragment.
                        MessagingCenter.Send(bookScheduler, "UpdateBookSchedule");
                        NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFormConfirm));
                    }).Show();
            }
        }

        /// <summary>
        /// Syncs _isBookingSchedule and the schedule entry's text with whether the session holds a
        /// stored schedule.
        /// </summary>
        private void CheckValidBookSchedule()
        {
            if (!Property.BookSchedule.IsVisible)
                return;

            if (SessionStore.Current.BookSchedule == null)
            {
                _isBookingSchedule = false;
                Property.UpdateSchedule();
            }
            else
            {
                _isBookingSchedule = true;
                Property.UpdateSchedule(Strings.BookingSchedule, true);
            }
        }

        private void OnBookSchedule()
        {
            // Expects the picker selection as hour, minute and day, as UpdateScheduleDefault
            // builds it.
            var stringItem = Param.DateTimePicker.SelectedItem as System.Collections.IList;
            var hour = stringItem[0];
            var min = stringItem[1];
            string day, month;
            var item = stringItem[2];
            var year = DateTime.Now.Year;
            if (item.Equals(Strings.BookConfirmScheduleCurrentDay))
            {
                day = DateTime.Now.Day.ToString();
                month = DateTime.Now.Month.ToString();
            }

            else
            {
                // Any other day item has "T" removed and is split on spaces, and its last two
                // tokens are read as day and month; for example, "X 12 3" gives day 12 and month
                // 3.
                var split = item.ToString().Replace("T", "").Split(' ');
                var count = split.Length;
                day = split[count - 2];
                month = split[count - 1];
            }

            var monthInt = int.Parse(month);
            // A month earlier than the current one is placed in the next year; for example,
            // choosing month 1 in December gives next January.
            if (monthInt < DateTime.Now.Month)
                year = DateTime.Now.AddYears(1).Year;
            _bookScheduleDate = new DateTime(year, int.Parse(month), int.Parse(day), int.Parse(hour.ToString()), int.Parse(min.ToString()), DateTime.Now.Second);
            // Toggles the picker, which ShowSchedule opened, and changes the button text so that
            // the next booking tap schedules instead of booking now.
            Param.DateTimePicker.IsOpen = !Param.DateTimePicker.IsOpen;
            TextBookTaxiBtn = string.Format(Strings.BookingScheduleReserve, _bookScheduleDate.ToString("dd/MM, HH:mm"));
            Property.UpdateSchedule(_bookScheduleDate.ToString("dd/MM, HH:mm"), true);
        }

        private async void ShowSchedule()
        {
            if (_isBookingSchedule)
            {
                // The popup reruns CheckValidBookSchedule as its callback.
                await BookSchedulePopup.Show(CheckValidBookSchedule);
            }
            else
            {
                UpdateScheduleDefault();
                Param.DateTimePicker.IsOpen = !Param.DateTimePicker.IsOpen;
            }
        }

        public override bool OnBackButtonPressed()
        {
            #region Popup
            // An open popup is closed first and the back press ends there; only with no popups
            // does it stop the nearby-car updates and let NextFragment handle the back press.
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
                return false;
            }
            #endregion

            _confirmProcess.StopNearCarRealtime();
            return NextFragment.OnBackPressedConfirmFragment(ActiveBooked, Param);
        }

        protected virtual void RightToAddressExecute()
        {
            // Both right-icon actions rerun the price check through their callbacks after changing
            // the destinations.
            Property.TapRightDstAddressExecute(MapManager, ActiveBooked, () =>
            {
                CheckPriceAndSaleOffCodeAsync(PromotionActionType.SearchPlace, true);
            });
        }

        private void RightToAddress2Execute()
        {
            Property.RemoveDstAddress2Execute(MapManager, ActiveBooked, () =>
            {
                CheckPriceAndSaleOffCodeAsync(PromotionActionType.SearchPlace, true);
            });
        }

        public async void ShowDirections(Action<bool> callback)
        {
            // Forwards the directions result to the caller's callback, which may be null.
            BookingConfirmProcess.ShowDirections(b =>
            {
                callback?.Invoke(b);
            });
        }

        public void RemoveDirections()
        {
            BookingConfirmProcess.RemoveDirections();
        }
    }
}
