/*
 * Validates and submits a sign-up form with language, phone, name, date of birth, gender and email
 * fields, built on the base register page. The constructor wires the language popup and the
 * date-of-birth command. UpdateParam adds a past-only rule to the date picker. Validation checks
 * fields in order and stops at the first failure. IsInfoChange extends the base change check with
 * gender and birth date.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Shared.Business.Components.Account;
using Shared.Business.Languages;
using Shared.Business.Utilities;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;

namespace Shared.Business.Components.Register
{
    public class SignUpFullOptionViewModel : RegisterPageViewModel
    {
        public SignUpFullOptionViewModel()
        {
            Property.InitLanguage(LanguageManager.Active, LanguageListPopup.Show);

            // The lambda reads DateTimePicker when the command runs rather than now, so it uses
            // whatever picker the property holds at that moment.
            Property.DateOfBirth.CommandExecute = () => Property.ShowDatePicker(DateTimePicker);
        }

        public override void UpdateParam(RegisterParam registerParam, SfDatePicker dateTimePicker)
        {
            base.UpdateParam(registerParam, dateTimePicker);

            // Only dates strictly earlier than the current time pass. An equal or later date, such
            // as tomorrow, makes CompareTo non-negative, which shows a toast and rejects it.
            DateTimePicker.IsDateValid = date =>
            {
                if (DateTimePicker.GetDateTimeSelected(date).CompareTo(DateTime.Now) < 0)
                {
                    return true;
                }
                Toast.Show(Strings.DateOfBirthMustBeEarlier, ToastDuration.ExtraLong);

                return false;
            };
        }

        protected override async Task DoRegister(string phoneNumber)
        {
            await DoRegisterV5(phoneNumber);
        }

        protected override bool ValidateRegisterForm(string phoneNumber)
        {
            // Error flags and trimming are applied before any check, so flags from an earlier
            // attempt do not linger.
            Property.ResetError();
            Property.Trim();

            // Without a connection the form fails silently here, before any field is flagged.
            if (!UiUtils.CheckConnection())
            {
                return false;
            }

            // A null argument falls back to the phone field's text.
            phoneNumber = phoneNumber ?? Property.PhoneNumber.Text;
            if (!PhoneNumberUtils.IsValid(phoneNumber, error =>
            {
                Toast.Show(AccountProperty.PhoneNumberErrorAlerts[error], ToastDuration.ExtraLong);
                Property.PhoneNumber.IsError = true;
            }))
            {
                return false;
            }
            if (Property.Name.IsRequiredInput && string.IsNullOrWhiteSpace(Property.Name.Text))
            {
                Toast.Show(Strings.UserRegisterNameEmpty, ToastDuration.ExtraLong);
                Property.Name.IsError = true;
                return false;
            }

            // Date of birth is checked only when the field is both visible and required.
            if (Property.DateOfBirth.IsVisible && Property.DateOfBirth.IsRequiredInput && !Property.DateOfBirth.IsAvailableDateTime())
            {
                Toast.Show(Strings.DateOfBirthRequired, ToastDuration.ExtraLong);
                Property.DateOfBirth.IsError = true;
                return false;
            }

            if (!EmailUtils.IsValid(Property.Email.Text, Property.Email.IsRequiredInput, error =>
            {
                Toast.Show(AccountProperty.EmailErrorAlerts[error], ToastDuration.ExtraLong);
                Property.Email.IsError = true;
            }))
            {
                return false;
            }

            return true;
        }

        protected override bool IsInfoChange()
        {
            // Any change found by the base check skips the gender comparison.
            var genderChange = base.IsInfoChange() || (Connect.Controller.Account.Model.GenderType)Property.Gender.Value != User.Gender;
            var dateChange = Property.ConvertDateOfBirth() != User.DateOfBirth;
            return genderChange || dateChange;
        }
    }
}
