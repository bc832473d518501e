/*
 * Holds the bindable values that the card payment page displays. Every setter goes through the
 * base class SetProperty, so the UI follows each assignment. AppCardMainGridViewModel fills most
 * fields in UpdateParam. ConfirmButtonCommand is set in its constructor, and NotePayment is set by
 * the note editor.
 */
using System;
using Shared.Core.MVVM;

namespace Shared.Business.Components.MemberCard.Payment
{
    public class AppCardProperty : BindableBase
    {
        private string             _serialNumber;
        private string             _customerName;
        private string             _expireDate;
        private string             _paidMethodType;
        private string             _phoneNumber;
        /// <summary>
        /// Set once by the view model's constructor and bound to the confirm button.
        /// </summary>
        private DelegateCommand    _confirmButtonCommand;
        /// <summary>
        /// Wraps the amount as a double. The view model builds it from the page parameter's
        /// TotalMoney.
        /// </summary>
        private LabelViewModel<double>            _totalPayment;
        private string             _receiverName;
        /// <summary>
        /// The user's note, trimmed on accept. The payment requests read it from here.
        /// </summary>
        private string             _notePayment;
        private DateTime            _tripTime;
        private string              _tripCode;
        /// <summary>
        /// The local time when the page parameter was applied.
        /// </summary>
        private DateTime            _paymentTime;
        /// <summary>
        /// Carries both the text and the visibility of the card limit row, which is visible only
        /// for postpaid cards.
        /// </summary>
        private LabelViewModel    _expireCardLayout;

        public string SerialNumber
        {
            get => _serialNumber;
            set => SetProperty(ref _serialNumber, value);
        }
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }
        /// <summary>
        /// A string rather than a date, because the view model assigns the result of converting the
        /// card's long expiry value.
        /// </summary>
        public string ExpireDate
        {
            get => _expireDate;
            set => SetProperty(ref _expireDate, value);
        }

        public string PaidMethodType
        {
            get => _paidMethodType;
            set => SetProperty(ref _paidMethodType, value);
        }

        public DelegateCommand ConfirmButtonCommand
        {
            get => _confirmButtonCommand;
            set => SetProperty(ref _confirmButtonCommand, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public LabelViewModel<double> TotalPayment
        {
            get => _totalPayment;
            set => SetProperty(ref _totalPayment, value);
        }

        public string ReceiverName
        {
            get => _receiverName;
            set => SetProperty(ref _receiverName, value);
        }

        public string NotePayment
        {
            get => _notePayment;
            set => SetProperty(ref _notePayment, value);
        }

        /// <summary>
        /// Converted from the model's CreatedTripTime with Second2DateTime.
        /// </summary>
        public DateTime TripTime
        {
            get => _tripTime;
            set => SetProperty(ref _tripTime, value);
        }
        
        public string TripCode
        {
            get => _tripCode;
            set => SetProperty(ref _tripCode, value);
        }

        public DateTime PaymentTime
        {
            get => _paymentTime;
            set => SetProperty(ref _paymentTime, value);
        }

        public LabelViewModel ExpireCardLayout
        {
            get => _expireCardLayout;
            set => SetProperty(ref _expireCardLayout, value);
        }
    }
}
