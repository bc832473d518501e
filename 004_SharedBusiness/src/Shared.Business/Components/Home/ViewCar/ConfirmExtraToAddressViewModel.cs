/*
 * Fills a confirmation screen from the booking in SessionStore.ActiveBooked: addresses, vehicle
 * name, distance, fare lines, promotion, vehicle and driver details and the note. The values are
 * read once, in the constructor, and nothing else refreshes them. The confirm and dismiss commands
 * each pass the user's choice to Callback and then call PageMap.Back. OnBackButtonPressed passes
 * false to Callback. Callback is a settable property that the constructor never assigns, so a
 * choice made while it is null is skipped by the null-conditional call.
 */
using System;
using Shared.Business.Storage;
using Shared.Business.Languages;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System.Linq;
using Shared.Business.Components.Common;

namespace Shared.Business.Components.Home.ViewCar
{
    public class ConfirmExtraToAddressViewModel : ViewModel
    {
        private string _fromAddress;
        private string _toAddress;
        private string _vehicleName;
        private string _moneyPay;
        private string _vehicleInfo;
        private string _driverInfo;
        private string _note;
        private string _toAddress2;
        private bool _isHaveNote;
        private string _moneyPayInit;
        private string _promotionMoney;
        private bool _isToAddress;
        private bool _isToAddress2;
        private string _distance;
        /// <summary>
        /// Receives true on confirm and false on dismiss or back.
        /// </summary>
        public Action<bool> Callback { get; set; }

        #region DataBinding

        public string ToAddress2
        {
            get { return _toAddress2; }
            set { SetProperty(ref _toAddress2, value); }
        }

        public bool IsToAddress
        {
            get { return _isToAddress; }
            set { SetProperty(ref _isToAddress, value); }
        }

        public bool IsToAddress2
        {
            get { return _isToAddress2; }
            set { SetProperty(ref _isToAddress2, value); }
        }

        public bool IsHaveNote
        {
            get { return _isHaveNote; }
            set { SetProperty(ref _isHaveNote, value); }
        }

        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }

        public string FromAddress
        {
            get { return _fromAddress; }
            set { SetProperty(ref _fromAddress, value); }
        }

        public string ToAddress
        {
            get { return _toAddress; }
            set { SetProperty(ref _toAddress, value); }
        }

        public string VehicleName
        {
            get { return _vehicleName; }
            set { SetProperty(ref _vehicleName, value); }
        }

        public string MoneyPay
        {
            get { return _moneyPay; }
            set { SetProperty(ref _moneyPay, value); }
        }

        public string Distance
        {
            get { return _distance; }
            set { SetProperty(ref _distance, value); }
        }

        public string MoneyPayInit
        {
            get { return _moneyPayInit; }
            set { SetProperty(ref _moneyPayInit, value); }
        }

        public string PromotionMoney
        {
            get { return _promotionMoney; }
            set { SetProperty(ref _promotionMoney, value); }
        }

        public string VehicleInfo
        {
            get { return _vehicleInfo; }
            set { SetProperty(ref _vehicleInfo, value); }
        }
        public string DriverInfo
        {
            get { return _driverInfo; }
            set { SetProperty(ref _driverInfo, value); }
        }

        public DelegateCommand ConfirmCommand { get; set; }
        public DelegateCommand DissmissCommand { get; set; }
        #endregion

        #region Constructor methods

        public ConfirmExtraToAddressViewModel()
        {
            // UpdateData runs before the commands are created and is the only place these
            // properties are filled.
            UpdateData();
            this.ConfirmCommand = new DelegateCommand(OnConfirm, 500L);
            this.DissmissCommand = new DelegateCommand(OnDissmiss, 500L);
        }
        #endregion

        #region Private methods
        private void UpdateData()
        {
            var activeBook = SessionStore.ActiveBooked;
            FromAddress = activeBook.SrcAddress.FormattedAddress;
            ToAddress = activeBook.DstAddress.FormattedAddress;
            ToAddress2 = activeBook.DstAddress2.FormattedAddress;
            // A null or empty formatted address turns its flag off.
            IsToAddress = !string.IsNullOrEmpty(ToAddress);
            IsToAddress2 = !string.IsNullOrEmpty(ToAddress2);
            // FirstOrDefault gives null when no vehicle type matches the booking, and the
            // null-conditional call then leaves VehicleName null.
            var vehicleType = SessionStore.Current.VehicleTypes.FirstOrDefault(c => c.VehicleId == activeBook.VehicleType.VehicleId);
            VehicleName = vehicleType?.GetLangName();
            // Find returns null when ChildPrices has no entry for the booked vehicle type, and a
            // null ChildPrices also yields null. In either case the method returns here, and
            // Distance, the fare lines, the promotion line, VehicleInfo, DriverInfo, Note and
            // IsHaveNote keep their defaults.
            var priceObj = activeBook.ChildPrices?.Find(item => item.CarType == activeBook.VehicleType.VehicleId);
            if (priceObj == null)
                return;
            // "0km" is kept when DistanceAb is zero or negative. Otherwise DistanceAb is divided
            // by 1000 before formatting, so 2500 becomes 2.5. A null result from FormatDistanceV2
            // becomes an empty string.
            string distance = "0km";
            if (activeBook.DistanceAb > 0)
            {
                distance = (activeBook.DistanceAb / 1000d).FormatDistanceV2() ?? "";
            }

            Distance = string.Format(Strings.DistanceEstimate, distance);
            // Negative prices are clamped to 0 before formatting, so a Price of -5000 is shown as
            // 0. Price feeds the pay line and DriverPrice feeds the total line.
            MoneyPay = Strings.FarePayLabel + ": " + Utils.FormatMoneyByVnd(priceObj.Price < 0 ? 0 : priceObj.Price);
            MoneyPayInit = Strings.FareTotalLabel + ": " + Utils.FormatMoneyByVnd(priceObj.DriverPrice < 0 ? 0 : priceObj.DriverPrice);
            // MoneySale is cast to double and goes through FormatVndMoney, a different formatter
            // from the two fare lines.
            PromotionMoney = Strings.FareSaleLabel + ": " + Utils.FormatVndMoney((double)activeBook.PromotionStore.MoneySale);
            if (!string.IsNullOrEmpty(activeBook.PromotionStore.Code))
            {
                // When a promotion code exists, it is appended in parentheses after the sale
                // amount.
                PromotionMoney = string.Format(PromotionMoney + " ({0})", activeBook.PromotionStore.Code);
            }
            // The label is followed by the plate and vehicle number, joined by " - ".
            VehicleInfo = string.Format(Strings.VehiclePaymentCard + "{0}", activeBook.VehicleInfo.VehiclePlate + " - " + activeBook.VehicleInfo.VehicleNo);
            DriverInfo = string.Format(Strings.DriverPaymentCard + "{0}", activeBook.DriverInfo.Name + " - " + activeBook.DriverInfo.Phone);
            // Note is still formatted when the comment is empty; only IsHaveNote reflects whether
            // a comment exists.
            IsHaveNote = !string.IsNullOrEmpty(activeBook.Comment);
            Note = string.Format(Strings.NoteSchedule, activeBook.Comment);
        }

        private void OnConfirm()
        {
            // Callback runs before PageMap.Back is called.
            Callback?.Invoke(true);
            PageMap.Back();
        }

        private void OnDissmiss()
        {
            Callback?.Invoke(false);
            PageMap.Back();
        }

        public override bool OnBackButtonPressed()
        {
            // Unlike the two commands, this path does not call PageMap.Back itself.
            Callback?.Invoke(false);
            return false;
        }
        #endregion
    }
}
