/*
 * Runs the sign-up screen: it checks the phone number and form, then either opens SMS validation
 * directly or registers the user and reacts to the returned code. The register command runs
 * UserRegistry, then ValidateRegisterForm, then DoUserRegistry; that calls IsValidateSendSms or
 * DoRegister, which picks the V2, V3 or V5 call from the HTTP method config, and every variant
 * ends in UserRegistryV2Complete. The session User from SessionStore is compared with the form
 * fields to decide whether details changed, and SharedCache.TimeWaitSmsV2 holds the SMS wait
 * window. The keyboard subscription runs from OnAfterAppearing to OnDestroy and hides the logo
 * while the keyboard is shown.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Base;
using Shared.Business.Components.Account;
using Shared.Business.Components.General;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public class RegisterPageViewModel : BaseViewModel, ISoftKeyboardCycle
    {
        public DelegateCommand DoValidateSmsCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand DoRegisterV2Command { get; set; }

        /// <summary>
        /// Backing field for IsVisibleLogo; it starts true and is flipped by NotifyOnSoftKeyboard.
        /// </summary>
        bool _isVisibleLogo;

        public bool IsVisibleLogo
        {
            get { return _isVisibleLogo; }
            set { SetProperty(ref _isVisibleLogo, value); }
        }

        /// <summary>
        /// Read from SessionStore on every access, so comparisons always use the current session
        /// user.
        /// </summary>
        protected User User => SessionStore.User;
        public AccountConfig AccountConfig { get; set; }
        public AccountProperty Property { get; set; }
        public ImageViewModel Logo { get; set; }
        protected RegisterParam RegisterParam { get; set; }
        protected SfDatePicker DateTimePicker { get; set; }

        public RegisterPageViewModel()
        {
            AccountConfig = ConfigParam.GetAccountConfig();
            // AccountConfig must be loaded first because OnSetupSignUp builds the sign-up fields
            // from it.
            Property = new AccountProperty().OnSetupSignUp(AccountConfig);
            _isVisibleLogo = true;
            DoValidateSmsCommand = new DelegateCommand(DoValidateSms, 500L);
            BackCommand = new DelegateCommand(() => { OnBackButtonPressed(); }, 500L);
            DoRegisterV2Command = new DelegateCommand(UserRegistry, 500L);
            Logo = Constants.SignInLogo;
        }

        /// <summary>
        /// With a null registerParam the phone field is set to null rather than left unchanged.
        /// </summary>
        public virtual void UpdateParam(RegisterParam registerParam, SfDatePicker dateTimePicker)
        {
            RegisterParam = registerParam;
            Property.PhoneNumber.Text = registerParam?.Phone;
            DateTimePicker = dateTimePicker;
        }

        public override void OnAfterAppearing()
        {
            // Paired with the UnSubscribe in OnDestroy so the keyboard handler stops calling this
            // instance.
            SoftKeyboardHandler.Current.Subscribe(this);
        }

        public override void OnDestroy()
        {
            SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            // Keyboard shown gives false, hiding the logo to free screen space.
            IsVisibleLogo = !isVisible;
        }

        public override bool OnBackButtonPressed()
        {
            NativeHelperService.Current.CloseKeyboard();
            // Under the IOs13 flag the sign-in page replaces this one and gets the typed phone;
            // otherwise the page is simply popped. The method always returns true.
            if (IOsVersion.IOs13)
                PageMap.Replace(RegisterUtils.GetSignInPage(new SignInParam { Phone = Property.PhoneNumber.Text }));
            else
                PageMap.Back();
            return true;
        }

        void UserRegistry()
        {
            // KeyRegister from this result, not the raw text, is the phone value used for
            // validation and registration below.
            var checkPhoneNumber = RegisterUtils.CheckPhoneNumber(Property.PhoneNumber.Text);
            if (checkPhoneNumber.State != RegisterCodeState.Success)
            {
                Property.PhoneNumber.IsError = true;
                Toast.Show(AccountProperty.PhoneNumberErrorAlerts[PhoneNumberError.InvalidFormat], ToastDuration.Short);
                return;
            }

            if (!ValidateRegisterForm(checkPhoneNumber.KeyRegister))
                return;
            DoUserRegistry(checkPhoneNumber.KeyRegister);
        }

        /// <summary>
        /// Being async void, any exception here would not reach the caller, so failures are caught
        /// and shown as a toast.
        /// </summary>
        async void DoUserRegistry(string phoneNumber)
        {
            try
            {
                // Inside an open SMS window with unchanged details, the server call is skipped and
                // the SMS page opens directly.
                if (IsValidateSendSms(phoneNumber))
                {
                    ShowValidateSmsPage();
                    return;
                }
                await DoRegister(phoneNumber);
            }
            catch (Exception e)
            {
                Toast.Show(Strings.UserRegisterFail, ToastDuration.Short);
                Logger.Debug("UserRegistryV2 =>>", e);
            }
        }
        
        protected virtual async Task DoRegister(string phoneNumber)
        {
            var config = ConfigParam.GetHttpMethodConfig();
            // Exact string match; any other value, null included, falls through to V2.
            if (config.Register == "RegisterV5")
            {
                await DoRegisterV5(phoneNumber);
            }
            else if(config.Register == "RegisterV3")
            {
                await DoRegisterV3(phoneNumber);
            }
            else
            {
                await DoRegisterV2(phoneNumber);
            }
        }

        async Task DoRegisterV2(string phoneNumber)
        {
            // Only V2 sends the terms checkbox state; V3 and V5 add date of birth and gender
            // instead.
            await RegisterProcess.DoRegisterV2(
                 new User
                 {
                     Phone = phoneNumber,
                     Name = FullName,
                     Email = Property.Email.Text,
                     ReferCode = Property.PresenterReference.Text?.Trim(),
                     Address = Property.Address.Text
                 }, Property.TermsConditions.IsChecked, UserRegistryV2Complete);
        }

        async Task DoRegisterV3(string phoneNumber)
        {
            var user = new User
            {
                Phone = phoneNumber,
                Name = FullName,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.Text?.Trim(),
                Address = Property.Address.Text,
                DateOfBirth = Property.ConvertDateOfBirth(),
                Gender = Property.NameTypeComboBox?.SelectedItem?.Model == GenderType.Male ? GenderType.Male : GenderType.Female
            };

            await RegisterProcess.DoRegisterV3(
                user, UserRegistryV2Complete);
        }
        
        protected async Task DoRegisterV5(string phoneNumber)
        {
            var user = new User
            {
                Phone = phoneNumber,
                Name = FullName,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.Text?.Trim(),
                Address = Property.Address.Text,
                DateOfBirth = Property.ConvertDateOfBirth(),
                Gender = Property.NameTypeComboBox?.SelectedItem?.Model ?? GenderType.Other
            };
            // The callback gets a response object, so only its Code is passed on to the shared
            // completion handler.
            RegisterProcess.DoRegister(user, (response,s,arg3) => {
                UserRegistryV2Complete(response.Code, s, arg3);
            } , ActionCommandType.Http, true);
        }

        protected bool IsValidateSendSms(string phoneNumber)
        {
            var sharedSms = SharedCache.TimeWaitSmsV2;
            // No cached window means no shortcut, so registration goes to the server.
            if (sharedSms == null)
                return false;
            var now = DateTime.Now.CurrentSeconds();
            // Both bounds are exclusive: with StartTime 100 and EndTime 160, now 130 passes but
            // 160 does not; the phone must also match and IsInfoChange must be false.
            return User.Phone == phoneNumber && !IsInfoChange() &&
                   now > sharedSms.StartTime &&
                   now < sharedSms.EndTime;
        }

        /// <summary>
        /// Success, UserLoginInfo and ReSendSms store the returned user and lead to the SMS page.
        /// AccountExisted offers sign-in instead, and any other code only shows the message.
        /// </summary>
        async void UserRegistryV2Complete(RegisterCode code, string s, User user)
        {
            if (code == RegisterCode.Success)
            {
                RegisterProcess.UpdateUserInDatabase(user, ActionCommandType.Http);
                Toast.Show(s, ToastDuration.Short);
                // The SMS wait window is set before navigating, so a repeat attempt inside it can
                // skip the server via IsValidateSendSms.
                RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                ShowValidateSmsPage();
            }
            else if (code == RegisterCode.UserLoginInfo)
            {
                RegisterProcess.UpdateUserInDatabase(user, ActionCommandType.Http);
                await UnitDialog.Get()
                    .SetMessage(s).SetAcceptAction(popup => ShowValidateSmsPage())
                    .Show();
            }
            else if (code == RegisterCode.AccountExisted)
            {
                // The account is not stored locally; accepting opens sign-in with the returned
                // phone and auto-login on.
                await UnitDialog.Get().SetMessage(Strings.UserSignUpWhenAcountExisted)
                    .SetAcceptLabel(Strings.BtnLogin)
                    .SetAcceptAction(popup => PageMap.Replace(
                        RegisterUtils.GetSignInPage(new SignInParam
                        {
                            Phone = user.Phone, IsAutoLogin = true
                        })))
                    .Show();
            }
            else if (code == RegisterCode.ReSendSms)
            {
                RegisterProcess.UpdateUserInDatabase(user, ActionCommandType.Http);
                await UnitDialog.Get()
                    .SetMessage(s).SetAcceptAction(popup =>
                    {
                        // Here the wait window is set only when the user accepts the dialog.
                        RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                        ShowValidateSmsPage();
                    })
                    .Show();
                Logger.Debug("AccoutConfig ---> " + user, null);
            }
            else
                await UnitDialog.Get()
                    .SetMessage(s)
                    .Show();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: connection, then the form fields,
        /// then the terms checkbox with its own toast.
        /// </summary>
        protected virtual bool ValidateRegisterForm(string phoneNumber)
        {
            if (!UiUtils.CheckConnection()) return false;
            if (!Property.IsValidateForm(phoneNumber)) return false;
            if (!Property.TermsConditions.IsChecked)
            {
                Toast.Show(Strings.AccountsTermOfUsedError, ToastDuration.Short);
                return false;
            }
            return true;
        }

        void ShowValidateSmsPage()
        {
            RegisterUtils.ShowValidateSmsPage(new ValidateSmsParam());
        }

        protected virtual bool IsInfoChange()
        {
            // The phone is not compared here; IsValidateSendSms checks it separately.
            return User.Name != FullName || User.Email != Property.Email.Text || User.Address != Property.Address.Text;
        }

        string FullName => Property.Name.Text;

        void DoValidateSms()
        {
            // Unlike UserRegistry, this passes the raw phone text, not the KeyRegister value.
            if (ValidateRegisterForm(Property.PhoneNumber.Text) == false) return;
            // Each field is compared with the session user in turn, and only the first mismatch is
            // reported, so at most one toast shows.
            if (User.Phone != Property.PhoneNumber.Text)
            {
                Toast.Show(Strings.UserRegisterMessagePhoneChange, ToastDuration.Short);
                return;
            }

            if (User.Email != Property.Email.Text)
            {
                Toast.Show(Strings.UserRegisterMessageEmailChange, ToastDuration.Short);
                return;
            }

            if (User.Name != FullName)
            {
                Toast.Show(Strings.UserRegisterMessageNameChange, ToastDuration.Short);
                return;
            }

            if (User.Address != Property.Address.Text)
            {
                Toast.Show(Strings.UserRegisterMessageAddressChange, ToastDuration.Short);
                return;
            }

            ShowValidateSmsPage();
        }
    }

    /// <summary>
    /// Carries the phone number that UpdateParam copies into the phone field.
    /// </summary>
    public class RegisterParam
    {
        public string Phone { get; set; }
        public Action<RegisterCode ,string> Callback { get; set; }
    }
}
