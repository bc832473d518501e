/*
 * Shows the details of the one active scheduled booking held in local storage as bindable text and
 * visibility flags: addresses, vehicle type, local pickup time, fare, promotion, vehicle and
 * driver, and note. The constructor loads the data at once and subscribes to the
 * "UpdateBookSchedule" message, so each broadcast reloads everything from storage. When no active
 * booking is found, the page navigates back and Callback runs. Cancelling goes through a
 * confirmation dialog and a server request. On success, it deletes the stored booking and clears
 * the session copy.
 */
using System;
using System.Linq;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Http.ApiSchedule;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;
using BookingUtils = Shared.Business.Components.Home.Main.BookingUtils;

namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
    public class BookScheduleDetailViewModel : ViewModel
    {
        private string _fromAddress;
        private string _toAddress;
        private string _vehicleName;
        private string _bookScheduleDate;
        private string _moneyPay;
        private string _vehicleInfo;
        private string _driverInfo;
        private bool _isHaveDriverInfo;
        private string _note;
        private string _toAddress2;
        private bool _isHaveNote;
        private string _moneyPayInit;
        private string _promotionMoney;
        private bool _isToAddress;
        private bool _isToAddress2;

        /// <summary>
        /// Invoked after the page navigates back, both when no active booking exists and when the
        /// cancel-success dialog is accepted. An object initializer sets it only after the
        /// constructor finishes, so during the constructor's own UpdateData call it is still null.
        /// </summary>
        public Action Callback { get; set; }

        public string ToAddress2
        {
            get => _toAddress2;
            set => SetProperty(ref _toAddress2, value);
        }

        public bool IsToAddress
        {
            get => _isToAddress;
            set => SetProperty(ref _isToAddress, value);
        }

        public bool IsToAddress2
        {
            get => _isToAddress2;
            set => SetProperty(ref _isToAddress2, value);
        }

        public bool IsHaveNote
        {
            get => _isHaveNote;
            set => SetProperty(ref _isHaveNote, value);
        }

        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public string FromAddress
        {
            get => _fromAddress;
            set => SetProperty(ref _fromAddress, value);
        }

        public string ToAddress
        {
            get => _toAddress;
            set => SetProperty(ref _toAddress, value);
        }

        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }

        public string BookScheduleDate
        {
            get => _bookScheduleDate;
            set => SetProperty(ref _bookScheduleDate, value);
        }

        public string MoneyPay
        {
            get => _moneyPay;
            set => SetProperty(ref _moneyPay, value);
        }

        public string MoneyPayInit
        {
            get => _moneyPayInit;
            set => SetProperty(ref _moneyPayInit, value);
        }

        public string PromotionMoney
        {
            get => _promotionMoney;
            set => SetProperty(ref _promotionMoney, value);
        }

        public string VehicleInfo
        {
            get => _vehicleInfo;
            set => SetProperty(ref _vehicleInfo, value);
        }

        public string DriverInfo
        {
            get => _driverInfo;
            set => SetProperty(ref _driverInfo, value);
        }

        public bool IsHaveDriverInfo
        {
            get => _isHaveDriverInfo;
            set => SetProperty(ref _isHaveDriverInfo, value);
        }

        public DelegateCommand CallCompanyCommand { get; set; }

        public DelegateCommand BookScheduleCancelCommand { get; set; }
        
        public BookScheduleDetailViewModel()
        {
            UpdateData();
            CallCompanyCommand = new DelegateCommand(OnCallCompany, 500);
            BookScheduleCancelCommand = new DelegateCommand(OnBookScheduleCancel, 500);
            // Unsubscribing first keeps this instance from being registered twice for the same
            // message. The message payload is ignored, because UpdateData re-reads the booking
            // from storage.
            MessagingCenter.Unsubscribe<Storage.Bo.BookSchedule>(this, "UpdateBookSchedule");
            MessagingCenter.Subscribe<Storage.Bo.BookSchedule>(this, "UpdateBookSchedule", sender => {
                UpdateData();
            });
        }

        private void UpdateData()
        {
            // A null result means there is no active booking, which is handled by the else branch
            // below.
            var bookSchedule = BookScheduleDao.GetActive();
            if (bookSchedule != null)
            {
                FromAddress = bookSchedule.FromAddress.FormattedAddress;
                ToAddress = bookSchedule.ToAddress.FormattedAddress;
                ToAddress2 = bookSchedule.ToAddress2.FormattedAddress;
                // These flags drive visibility, so a null or empty formatted address hides that
                // destination row.
                IsToAddress = !string.IsNullOrEmpty(bookSchedule.ToAddress.FormattedAddress);
                IsToAddress2 = !string.IsNullOrEmpty(bookSchedule.ToAddress2.FormattedAddress);
                // If no vehicle type matches the booking's VehicleTypeId, vehicleType is null and
                // VehicleName becomes null.
                var vehicleType = SessionStore.Current.VehicleTypes.FirstOrDefault(c => c.VehicleId == bookSchedule.VehicleTypeId);
                VehicleName = vehicleType?.GetLangName(null);
                // The stored time is converted to device-local time and shown as hour:minute, then
                // day/month/year.
                BookScheduleDate = bookSchedule.ScheduleDate.ToLocalTime().ToString("HH:mm - dd/MM/yyyy");
                // When IsAll holds for the vehicle type, a price range is shown, for example
                // PriceMin 100000 and PriceMax 120000 give "label: <min> - <max>". Otherwise only
                // PriceMax is shown. The same rule applies to the initial prices.
                if (BookingUtils.IsAll(vehicleType))
                {
                    MoneyPay = Strings.FarePayLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMin) + " - " + Utils.FormatVndMoney(bookSchedule.PriceMax);
                    MoneyPayInit = Strings.FareTotalLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMinInit) + " - " + Utils.FormatVndMoney(bookSchedule.PriceMaxInit);
                }
                else
                {
                    MoneyPay = Strings.FarePayLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMax);
                    MoneyPayInit = Strings.FareTotalLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMaxInit);
                }
                PromotionMoney = Strings.FareSaleLabel + ": " + Utils.FormatVndMoney(bookSchedule.PromotionMoney);
                // A promotion code is appended in parentheses, so code "ABC" gives "<sale label>:
                // <amount> (ABC)".
                if (!string.IsNullOrEmpty(bookSchedule.PromotionCode))
                {
                    PromotionMoney = string.Format(PromotionMoney + " ({0})", bookSchedule.PromotionCode);
                }
                // Both info strings are always built, even from empty parts. Only IsHaveDriverInfo
                // decides whether they show, and it requires all four of plate, private code,
                // driver name and driver mobile to be non-empty.
                VehicleInfo = string.Format(Strings.VehiclePaymentCard + "{0}", bookSchedule.VehiclePlate + " - " + bookSchedule.PrivateCode);
                DriverInfo = string.Format(Strings.DriverPaymentCard + "{0}", bookSchedule.DriverName + " - " + bookSchedule.DriverMobile);
                IsHaveDriverInfo = !string.IsNullOrEmpty(bookSchedule.VehiclePlate) && !string.IsNullOrEmpty(bookSchedule.PrivateCode) &&
                                   !string.IsNullOrEmpty(bookSchedule.DriverName) && !string.IsNullOrEmpty(bookSchedule.DriverMobile);
                
                IsHaveNote = !string.IsNullOrEmpty(bookSchedule.Note);
                // The note is formatted even when it is empty, and IsHaveNote alone controls
                // whether it is displayed.
                Note = string.Format(Strings.NoteSchedule, bookSchedule.Note);
            }
            else
            {
                // With no active booking there is nothing to show, so the page is left.
                PageMap.Back();
                Callback?.Invoke();
            }
        }

        private void OnCallCompany()
        {
            PageMap.ShowCallPopup(null);
        }
        
        /// <summary>
        /// The confirmation dialog opens first, and the cancel request is sent only from its accept
        /// action.
        /// </summary>
        private async void OnBookScheduleCancel()
        {
            await PairDialog.Get().SetMessage(Strings.BookedScheduleCancel).SetCancelLabel(Strings.BtnCancel)
                .SetAcceptLabel(Strings.AcceptBtn)
                .SetAcceptAction(async p =>
                {
                    var data = await BookScheduleViewModel.CancelBookingSchedule();
                    // A null response or any status other than Success shows a generic failure
                    // message. In that case the stored booking and the session copy are left
                    // untouched.
                    if (data != null && data.Status == BookingScheduleCancelStatus.Success)
                    {
                        // The success dialog shows the server's message, and the page navigates
                        // back and runs Callback only when the user accepts this dialog.
                        await UnitDialog.Get().SetMessage(data.Message).SetAcceptLabel(Strings.AcceptBtn).SetAcceptAction((popup) =>
                        {
                            PageMap.Back();
                            Callback?.Invoke();
                        }).Show();
                        
                        // Removing the booking from local storage and the session means later
                        // GetActive calls find nothing, so any further UpdateData navigates back.
                        BookScheduleDao.Delete();
                        SessionStore.Current.BookSchedule = null;
                    }
                    else
                    {
                        await UnitDialog.Get().SetMessage(Strings.FeedbackFail).SetAcceptLabel(Strings.AcceptBtn).Show();
                    }
                }).Show();
        }
    }
}
