/*
 * Holds bindable form state for one member entry: name, phone, email, birth and expiry dates,
 * gender, current and limit amounts, a money string and payment text. Each setter goes through
 * SetProperty, so bound views are notified of changes. IsValidate checks the name, then the phone,
 * then the email. It stops at the first failure and shows a toast for it. MemberName and Email
 * must be assigned before it runs.
 */
using Shared.Connect.Controller.Account.Model;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;


namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class AssociateMemberCardProperty : BindableBase
    {
        private EntryRequireViewModel? _memberName;
        private string? _phoneNumber;
        private EntryRequireViewModel? _email;
        private EntryDateTimeViewModel? _dateOfBirth;
        private EntryDateTimeViewModel? _expireDate;
        private int _currentMoney;
        private string? _strMoney;
        private string? _paidMethodText;
        private int _limitMoney;
        private ComboBoxViewModel<ComboBoxItemViewModel<GenderType>>? _genderType;

        public EntryRequireViewModel? MemberName
        {
            get => _memberName;
            set => SetProperty(ref _memberName, value);
        }

        public string? PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public EntryDateTimeViewModel? ExpireDate
        {
            get => _expireDate;
            set => SetProperty(ref _expireDate, value);
        }

        public int CurrentMoney
        {
            get => _currentMoney;
            set => SetProperty(ref _currentMoney, value);
        }

        public int LimitMoney
        {
            get => _limitMoney;
            set => SetProperty(ref _limitMoney, value);
        }

        public string? StrMoney
        {
            get => _strMoney;
            set => SetProperty(ref _strMoney, value);
        }

        public string? PaidMethodText
        {
            get => _paidMethodText;
            set => SetProperty(ref _paidMethodText, value);
        }

        public EntryRequireViewModel? Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public EntryDateTimeViewModel? DateOfBirth
        {
            get => _dateOfBirth;
            set => SetProperty(ref _dateOfBirth, value);
        }

        public ComboBoxViewModel<ComboBoxItemViewModel<GenderType>>? GenderType
        {
            get => _genderType;
            set => SetProperty(ref _genderType, value);
        }
        
        /// <summary>
        /// Returns true only when every check passes. Only the name and email fields get IsError
        /// set. A phone failure only shows a toast.
        /// </summary>
        public bool IsValidate()
        {
            // Clears earlier error marks first, so a field fixed since the last call no longer
            // shows as failed. If MemberName or Email is null, this throws a
            // NullReferenceException.
            MemberName!.IsError = false;
            Email!.IsError = false;

            if (string.IsNullOrWhiteSpace(MemberName!.Text))
            {
                Toast.Show(Core.Resources.Strings.ValidateMemberName, Shared.Core.Constant.ToastDuration.Short);
                MemberName.IsError = true;
                return false;
            }

            if (string.IsNullOrWhiteSpace(PhoneNumber))
            {
                Toast.Show(Core.Resources.Strings.ValidatePhoneNumber, Shared.Core.Constant.ToastDuration.Short);
                return false;
            }

            // Runs only after the blank check, so an empty phone gets the "required" message
            // rather than the "incorrect format" one.
            if (!PhoneNumberUtils.IsVnPhoneNumber(PhoneNumber))
            {
                Toast.Show(Core.Resources.Strings.ValidateCorrectPhoneNumber, Shared.Core.Constant.ToastDuration.Short);
                return false;
            }

            // Email is optional. Blank or whitespace text passes, and only non-empty text must
            // match the email format.
            if (!string.IsNullOrWhiteSpace(Email!.Text) && !EmailUtils.IsEmail(Email!.Text))
            {
                Toast.Show(Core.Resources.Strings.ValidateCorrectEmail, Shared.Core.Constant.ToastDuration.Short);
                Email!.IsError = true;
                return false;
            }

            return true;
        }
    }
}
