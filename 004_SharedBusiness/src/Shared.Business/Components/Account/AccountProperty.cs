/*
 * Holds the bindable field models for an account form and configures them for either sign-up or
 * editing. OnSetupSignUp or OnSetupEdit must run first: both build the phone, name, email,
 * address, name-type, reference, gender and date-of-birth models from an AccountConfig, and the
 * later methods use those models without checking for null. UpdateUserInfo copies a User into the
 * fields. IsValidateForm trims and checks them in a fixed order, stopping at the first failure.
 * ConvertDateOfBirth and ShowDatePicker read and write the date-of-birth model in the dd/MM/yyyy
 * text format.
 */
using Shared.Business.Storage;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Connect.Controller.Account.Model;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Components.Account
{
    public class AccountProperty : BindableBase
    {
        /// <summary>
        /// Used both when a stored date is loaded and when the picker writes one back, so 15 March
        /// 1990 shows as "15/03/1990".
        /// </summary>
        public const string FormatDateOfBirth = "dd/MM/yyyy";

        #region detail and edit account & sign up 

        /// <summary>
        /// An expression-bodied property, so every read builds a new dictionary and reads the
        /// Strings values again. Looking up a key not listed here throws KeyNotFoundException.
        /// </summary>
        public static IDictionary<PhoneNumberError, string> PhoneNumberErrorAlerts => new Dictionary<PhoneNumberError, string>
        {
            { PhoneNumberError.EMPTY, Strings.UserRegisterPhoneEmpty },
            { PhoneNumberError.NOT_MATCHED,Strings.AccountsPatternPhone }
        };

        public static IDictionary<EmailError, string> EmailErrorAlerts => new Dictionary<EmailError, string>
        {
            { EmailError.EMPTY, Strings.UserRegisterEmailEmpty },
            { EmailError.NOT_MATCHED, Strings.AccountsPatternEmail }
        };

        private EntryRequireViewModel _phone, _email, _name;
        private ImageSource _imageUrl;
        private EntryRequireViewModel _address;
        private EntryViewModel _presenterReference;
        private EntryViewModel _presenterReferenceName;
        private RadioButtonViewModel<int> _gender;
        private EntryDateTimeViewModel _dateOfBirth;
        private ComboBoxViewModel<ComboBoxItemViewModel<GenderType>> _nameTypeComboBox;
        private CheckBoxViewModel _termsConditions;

        public EntryRequireViewModel Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public EntryRequireViewModel PhoneNumber
        {
            get => _phone;
            set => SetProperty(ref _phone, value);
        }

        public ImageSource ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public EntryRequireViewModel Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public EntryRequireViewModel Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public EntryViewModel PresenterReference
        {
            get => _presenterReference;
            set => SetProperty(ref _presenterReference, value);
        }

        public EntryViewModel PresenterReferenceName
        {
            get => _presenterReferenceName;
            set => SetProperty(ref _presenterReferenceName, value);
        }

        public RadioButtonViewModel<int> Gender
        {
            get => _gender;
            set => SetProperty(ref _gender, value);
        }

        public EntryDateTimeViewModel DateOfBirth
        {
            get => _dateOfBirth;
            set => SetProperty(ref _dateOfBirth, value);
        }

        public ComboBoxViewModel<ComboBoxItemViewModel<GenderType>> NameTypeComboBox
        {
            get => _nameTypeComboBox;
            set => SetProperty(ref _nameTypeComboBox, value);
        }

        public CheckBoxViewModel TermsConditions
        {
            get => _termsConditions;
            set => SetProperty(ref _termsConditions, value);
        }

        public DelegateCommand PolicyCommand { get; set; }

        public AccountProperty OnSetupSignUp(AccountConfig accountConfig)
        {
            // The lambda reads the PhoneNumber property when text changes, not while it is being
            // built, so it flags the model assigned here. It marks an error on every keystroke
            // whose trimmed text is not VALID.
            PhoneNumber = new EntryRequireViewModel
            {
                MaxLength = RegisterUtils.GetMaxPhoneNumber(),
                TextChangeExecute = s => PhoneNumber.IsError = PhoneNumberUtils.IsValid(s?.Trim()) != PhoneNumberError.VALID,
            };

            Name = new EntryRequireViewModel
            {
                IsVisible = accountConfig.IsName,
                Placeholder = accountConfig.IsRequiredName ? Strings.UserNameDefaultRequired : Strings.UserNameDefault,
                IsRequiredInput = accountConfig.IsRequiredName,
            };

            // The field is required only when it is both shown and configured as required. The
            // placeholder follows IsRequiredEmail alone.
            Email = new EntryRequireViewModel
            {
                Placeholder = accountConfig.IsRequiredEmail ? Strings.UserEmailDefaultRequired : Strings.UserEmailDefault,
                IsVisible = accountConfig.IsEmail,
                IsRequiredInput = accountConfig.IsEmail && accountConfig.IsRequiredEmail
            };

            // For example, IsAddress true with IsRequiredAddress false gives a visible, optional
            // field with the default placeholder.
            var addressInput = accountConfig.IsAddress && accountConfig.IsRequiredAddress;
            Address = new EntryRequireViewModel
            {
                IsRequiredInput = addressInput,
                Placeholder = addressInput ? Strings.UserAddressDefaultRequired : Strings.UserAddressDefault,
                IsVisible = accountConfig.IsAddress,
            };

            InitNameTypeComboBox(accountConfig.IsMrs);

            PresenterReference = new EntryViewModel
            {
                IsVisible = accountConfig.IsReference
            };

            // Gender must be assigned before DateOfBirth, because the date-of-birth initializer
            // reads Gender.IsVisible to pick its margin.
            Gender = new RadioButtonViewModel<int>
            {
                IsVisible = accountConfig.IsGender
            };

            DateOfBirth = new EntryDateTimeViewModel
            {
                IsVisible = accountConfig.IsDob,
                IsRequiredInput = accountConfig.IsDob && accountConfig.IsRequiredDob,
                Placeholder = accountConfig.IsRequiredDob ? Strings.UserDateOfBirthRequired : Strings.UserDateOfBirthDefault,
                Margin = !Gender.IsVisible ? new Thickness(0, 15, 0, 0) : default(Thickness)
            };

            // The command flips IsChecked on each invocation, and the box starts out checked.
            TermsConditions = new CheckBoxViewModel(() => TermsConditions.IsChecked = !TermsConditions.IsChecked) { IsChecked = true };

            // Sign-up setup returns this, so the call can be chained with InitLanguage or
            // ShowDatePicker.
            PolicyCommand = new DelegateCommand(ViewPolicy);

            return this;
        }

        /// <summary>
        /// Builds the terms URL by applying Formats to ConfigSystem.TermOfUserUrl with
        /// SessionStore.Net.Admin. It then opens the URL in the system-preferred browser with the
        /// title shown and the toolbar in the primary color.
        /// </summary>
        private async void ViewPolicy()
        {
            var url = ConfigSystem.TermOfUserUrl.Formats(SessionStore.Net.Admin);
            await Browser.OpenAsync(url, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Colors.Primary,
                PreferredControlColor = Color.White
            });
        }

        void InitNameTypeComboBox(bool isVisible)
        {
            NameTypeComboBox = RegisterUtils.CreateNameTypeComboBox(isVisible);
        }

        /// <summary>
        /// Builds the same field models as sign-up, except that the phone entry gets no length
        /// limit and no live check. It does not build TermsConditions or PolicyCommand, and it
        /// returns nothing.
        /// </summary>
        public void OnSetupEdit(AccountConfig accountConfig)
        {
            PhoneNumber = new EntryRequireViewModel();

            Name = new EntryRequireViewModel
            {
                IsVisible = accountConfig.IsName,
                Placeholder = accountConfig.IsRequiredName ? Strings.UserNameDefaultRequired : Strings.UserNameDefault,
                IsRequiredInput = accountConfig.IsRequiredName,
            };

            Email = new EntryRequireViewModel
            {
                Placeholder = accountConfig.IsRequiredEmail ? Strings.UserEmailDefaultRequired : Strings.UserEmailDefault,
                IsVisible = accountConfig.IsEmail,
                IsRequiredInput = accountConfig.IsEmail && accountConfig.IsRequiredEmail
            };

            var addressInput = accountConfig.IsAddress && accountConfig.IsRequiredAddress;
            Address = new EntryRequireViewModel
            {
                IsRequiredInput = addressInput,
                Placeholder = addressInput ? Strings.UserAddressDefaultRequired : Strings.UserAddressDefault,
                IsVisible = accountConfig.IsAddress,
            };

            InitNameTypeComboBox(accountConfig.IsMrs);

            PresenterReference = new EntryViewModel
            {
                IsVisible = accountConfig.IsReference
            };

            Gender = new RadioButtonViewModel<int>
            {
                IsVisible = accountConfig.IsGender
            };

            DateOfBirth = new EntryDateTimeViewModel
            {
                IsVisible = accountConfig.IsDob,
                IsRequiredInput = accountConfig.IsDob && accountConfig.IsRequiredDob,
                Placeholder = accountConfig.IsRequiredDob ? Strings.UserDateOfBirthRequired : Strings.UserDateOfBirthDefault,
                Margin = !Gender.IsVisible ? new Thickness(0, 15, 0, 0) : default(Thickness)
            };
        }

        public void UpdateUserInfo(User user)
        {
            PhoneNumber.Text = user.Phone;
            Name.Text = user.Name;
            Email.Text = user.Email;
            Address.Text = user.Address;

            // The stored value is cast to long and converted with Second2DateTime. The next line
            // uses .Value, so the conversion must yield a date.
            DateOfBirth.DateTime = ((long)user.DateOfBirth).Second2DateTime();
            DateOfBirth.Text = DateOfBirth.DateTime.Value.ToString(FormatDateOfBirth);
            // Sets the text color to black after loading a stored date.
            DateOfBirth.TextColor = Color.Black;

            // Each reference entry is null-checked before use.
            if (PresenterReferenceName != null) PresenterReferenceName.Text = user.ReferUser;
            if (PresenterReference != null) PresenterReference.Text = user.ReferCode;

            // Sets the selection only when the combo box is shown. The gender is matched against
            // SessionStore.User.Gender, and if no item matches, FirstOrDefault sets SelectedItem
            // to null.
            if (NameTypeComboBox?.IsVisible == true) NameTypeComboBox.SelectedItem = NameTypeComboBox.DataSource.FirstOrDefault(model => model.Model == SessionStore.User.Gender);
        }

        /// <summary>
        /// Returns false at the first failing field. Only that field shows a toast and gets
        /// IsError, and the fields are checked in this order: phone, name, address, email, date of
        /// birth.
        /// </summary>
        public virtual bool IsValidateForm(string phoneNumber = null)
        {
            // Clears flags from earlier runs and trims text first, so every check below sees
            // trimmed values.
            ResetError();
            Trim();

            if (PhoneNumber.IsVisible)
            {
                // A phone number passed in by the caller is checked instead of the entry text. The
                // entry text is used only when the argument is null.
                phoneNumber ??= PhoneNumber.Text;

                // The callback maps the reported error to its toast text and flags the phone field
                // before the method returns false.
                if (!PhoneNumberUtils.IsValid(phoneNumber, error =>
                {
                    Toast.Show(PhoneNumberErrorAlerts[error]);
                    PhoneNumber.IsError = true;
                })) return false;
            }

            // Name is enforced only when it is both visible and required, and text made only of
            // whitespace counts as empty.
            if (Name.IsVisible && Name.IsRequiredInput && string.IsNullOrWhiteSpace(Name.Text))
            {
                Toast.Show(Strings.UserRegisterNameEmpty);
                Name.IsError = true;
                return false;
            }

            if (Address.IsVisible && Address.IsRequiredInput && string.IsNullOrWhiteSpace(Address.Text))
            {
                Toast.Show(Strings.UserRegisterAddressEmpty);
                Address.IsError = true;
                return false;
            }

            // EmailUtils receives the required flag, so it decides whether empty text is accepted.
            // Any error it reports goes through EmailErrorAlerts.
            if (Email.IsVisible && !EmailUtils.IsValid(Email.Text, Email.IsRequiredInput, error =>
            {
                Toast.Show(EmailErrorAlerts[error]);
                Email.IsError = true;
            })) return false;

            // When it is visible and required, the date of birth fails if IsAvailableDateTime
            // returns false.
            if (DateOfBirth.IsVisible && DateOfBirth.IsRequiredInput && !DateOfBirth.IsAvailableDateTime())
            {
                Toast.Show(Strings.DateOfBirthRequired);
                DateOfBirth.IsError = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null texts stay null through the ?. operator. All five models must already exist, so a
        /// setup method has to run first.
        /// </summary>
        public void Trim()
        {
            PhoneNumber.Text = PhoneNumber.Text?.Trim();
            Name.Text = Name.Text?.Trim();
            Email.Text = Email.Text?.Trim();
            Address.Text = Address.Text?.Trim();
            PresenterReference.Text = PresenterReference.Text?.Trim();
        }

        /// <summary>
        /// Only DateOfBirth is null-checked here, and the other four models are assumed to exist.
        /// </summary>
        public void ResetError()
        {
            PhoneNumber.IsError = false;
            Name.IsError = false;
            Email.IsError = false;
            Address.IsError = false;
            if (DateOfBirth != null) DateOfBirth.IsError = false;
        }

        #endregion

        /// <summary>
        /// Replaces the language model and returns this for chaining. The optional action is passed
        /// to the LanguageViewModel.
        /// </summary>
        public AccountProperty InitLanguage(Language language, Action action = null)
        {
            Language = new LanguageViewModel(language, action);
            return this;
        }

        public LanguageViewModel Language { get => _language; set => SetProperty(ref _language, value); }
        private LanguageViewModel _language;

        /// <summary>
        /// If the picker is null, nothing opens and this is still returned. Otherwise the picker
        /// opens at the current date of birth, or at today when none is set.
        /// </summary>
        public AccountProperty ShowDatePicker(SfDatePicker datePicker)
        {
            datePicker?.Show(DateOfBirth.DateTime ?? DateTime.Now, date =>
            {
                // The picked value is converted by the picker itself. It then becomes both the
                // stored DateTime and the dd/MM/yyyy text, keeping the two in step.
                var dateTime = datePicker.GetDateTimeSelected(date);

                // update date of birth
                DateOfBirth.DateTime = dateTime;
                DateOfBirth.Text = dateTime.ToString(FormatDateOfBirth);
            });

            return this;
        }

        /// <summary>
        /// Returns the value from GetCurrentSeconds when the field is shown, or 0 when it is
        /// hidden.
        /// </summary>
        public long ConvertDateOfBirth()
        {
            // the date of birth is disabled
            if (!DateOfBirth.IsVisible) return 0L;

            return DateOfBirth.GetCurrentSeconds();
        }
    }
}
