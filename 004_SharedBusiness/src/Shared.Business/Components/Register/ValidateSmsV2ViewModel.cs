/*
 * Drives an SMS one-time-code screen. It joins the digits typed into a list of entry widgets,
 * checks them locally and sends them, with a freshly generated password, to a validation
 * controller. On success it updates the session user, saves it through UserDao and moves on to the
 * permission page. It also runs a resend countdown from a stored end time, listens for incoming
 * SMS to fill the entries, and can resend the code through a registration or sign-in call.
 * UpdateParam must supply Param and Entries before OnCreateView runs. OnAfterAppearing and
 * OnDestroy subscribe and unsubscribe the keyboard handler, which hides the logo while the
 * keyboard is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Shared.Business.Base;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http.Account;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    /// <summary>
    /// Implements ISoftKeyboardCycle so that SoftKeyboardHandler can call NotifyOnSoftKeyboard
    /// while the view model is subscribed.
    /// </summary>
    public class ValidateSmsV2ViewModel : BaseViewModel, ISoftKeyboardCycle
    {
        private String _hiddenPhoneNumber;
        private LanguageViewModel _language;
        private String _verifyCode;
        private String _phoneNumber;
        /// <summary>
        /// Starts true without going through the setter, so IsRetrySms stays false until SetupTimer
        /// assigns ShowTimer.
        /// </summary>
        private bool _showTimer = true;
        private bool _isRetrySms;
        private bool _isVisibleLogo = true;
        private CountDownTimer _downTimer;
        private string _remainTime;
        private bool _isCodeError;
        private bool _isFocus;

        /// <summary>
        /// Holds one entry per code digit, in typing order. It stays null until UpdateParam(param,
        /// entries) sets it, and OnCreateView, InitFocus and VerifyByPhone all index into it.
        /// </summary>
        public List<BackspaceListenerEntry> Entries { get; set; }

        public LanguageViewModel Language
        {
            get => _language;
            set => SetProperty(ref _language, value);
        }
        
        public DelegateCommand<object> BackspaceCommand { get; set; }
        public String HiddenPhoneNumber
        {
            get => _hiddenPhoneNumber;
            set => SetProperty(ref _hiddenPhoneNumber, value);
        }

        /// <summary>
        /// Read from SessionStore on every access. Being static, it is also reachable from the
        /// nested request classes.
        /// </summary>
        private static User User
        {
            get => SessionStore.User;
        }

        public DelegateCommand VerifyByPhoneCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }

        public DelegateCommand OnResendCodeV2Command { get; set; }
        public DelegateCommand OnSignInCodeCommand { get; set; }

        public String RemainTime
        {
            get => _remainTime;
            set => SetProperty(ref _remainTime, value);
        }

        public bool IsCodeError
        {
            get => _isCodeError;
            set => SetProperty(ref _isCodeError, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public bool IsRetrySms
        {
            get => _isRetrySms;
            set => SetProperty(ref _isRetrySms, value);
        }

        public virtual String VerifyCode
        {
            get => _verifyCode;
            set => SetProperty(ref _verifyCode, value);
        }

        public bool IsFocus
        {
            get => _isFocus;
            set => SetProperty(ref _isFocus, value);
        }

        public bool ShowTimer
        {
            get => _showTimer;
            // IsRetrySms is always set to the opposite of ShowTimer, so the retry option shows
            // exactly when the countdown is hidden.
            set
            {
                SetProperty(ref _showTimer, value);
                IsRetrySms = !value;
            }
        }

        protected AccountConfig AccountConfig { get; set; }
        protected ValidateSmsParam Param { get; set; }

        public ValidateSmsV2ViewModel() : base()
        {
            AccountConfig = ConfigParam.GetAccountConfig();

            VerifyByPhoneCommand = new DelegateCommand(VerifyByPhone, 500);
            BackCommand = new DelegateCommand(() => { OnBackButtonPressed(); });
            OnResendCodeV2Command = new DelegateCommand(OnResendCodeV2);
            OnSignInCodeCommand = new DelegateCommand(OnSignInCode);

            Language = new LanguageViewModel(LanguageManager.Active, LanguageListPopup.Show);

            BackspaceCommand = new DelegateCommand<object>(BackspaceCommandExecute);
        }

        /// <summary>
        /// This overload also sets the digit entries; the single-argument overload further down
        /// replaces only Param.
        /// </summary>
        public void UpdateParam(ValidateSmsParam param, List<BackspaceListenerEntry> entries)
        {
            Param = param;
            Entries = entries;
        }
        
        public override void OnCreateView()
        {
            base.OnCreateView();
            RegisterSmsStart();
            PhoneNumber = User.Phone;
            // A wait record already held in SharedCache is reused, so reopening the page continues
            // the earlier countdown. Only when none is cached does RegisterUtils build one from
            // AccountConfig.
            var timeWaitSms = SharedCache.TimeWaitSmsV2 ?? RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
            SetupTimer(timeWaitSms);

            // When the wait record carries OTP text, a popup offers it. Accepting fills the
            // entries, and declining only moves focus to the first empty entry.
            if (!string.IsNullOrWhiteSpace(timeWaitSms.SmsOtpCode))
            {
                LfPopupPage.ShowOnlyAsync(new SmsOtpPopup(timeWaitSms.SmsOtpCode, (status, s) =>
                {
                    if (status)
                    {
                        ReadOtpFromMessage(s);
                    }
                    else InitFocus();
                }));
            }
            else
            {
                InitFocus();
            }

            // Debug builds fill the entries with a fixed code straight away.
            if (Utils.IsDebug())
            {
                ReadOtpFromMessage("9999");
            }

            // Hides the first three characters: "0912345678" becomes "***2345678". A null number
            // gives just "***", and the Substring call needs at least three characters.
            HiddenPhoneNumber = "***" + PhoneNumber?.Substring(3, PhoneNumber.Length - 3);
        }
        
        /// <summary>
        /// Disables every entry, then enables and focuses only the first blank one. With "1", "2",
        /// "", "" the third entry gets focus; with all four filled, the last one does. An empty
        /// list makes the fallback index -1.
        /// </summary>
        protected void InitFocus()
        {
            BackspaceListenerEntry last = null;
            foreach (var entry in Entries)
            {
                entry.IsEnabled = false;
                if (string.IsNullOrWhiteSpace(entry.Text) && last == null)
                {
                    last = entry;
                }
            }

            if (last == null)
            {
                last = Entries[Entries.Count - 1];
            }

            last.IsEnabled = true;
            last.Focus();
        }

        /// <summary>
        /// The parameter is parsed as an entry index. If parsing fails, item stays 0 and the first
        /// entry is cleared. An index outside the list throws before the null check is reached.
        /// </summary>
        public void BackspaceCommandExecute(object param)
        {
            int.TryParse(param.ToString(), out var item);

            if (Entries[item] != null)
            {
                Entries[item].Text = "";
                Entries[item].Focus();
            }
        }

        private void ReadOtpFromMessage(string sms)
        {
            UiUtils.FillSmsToForm(sms, Entries);
        }

        /// <summary>
        /// Builds the code by joining entry texts in order: "1", "2", "3", "4" gives "1234".
        /// IsCodeError is cleared first, so an earlier error disappears. A missing connection
        /// returns without flagging an error. Anything other than exactly four digit characters
        /// raises the error flag.
        /// </summary>
        private void VerifyByPhone()
        {
            VerifyCode = "";
            foreach (var entry in Entries)
            {
                VerifyCode += entry.Text;
            }

            IsCodeError = false;
            if (!UiUtils.CheckConnection())
            {
                return;
            }

            if (string.IsNullOrEmpty(VerifyCode))
            {
                IsCodeError = true;
                return;
            }

            if (VerifyCode.Length != 4 || !VerifyCode.All(Char.IsDigit))
            {
                IsCodeError = true;
                return;
            }

            // On Android, a phone number that the developer config marks for review skips the
            // server check. The listener is stopped and the typed code goes directly to the
            // password setup page.
            if (Utils.Android && ConfigParam.GetDeveloperConfig().IsUserNameReview(User.Phone))
            {
                DependencyService.Get<IListenToSmsRetriever>().UnregisterSmsUserConsentApi();
                RegisterUtils.ShowSetupPasswordPage(new SetupPasswordParam() { Otp = VerifyCode });
            }
            else
            {
                new ValidateSmsRequestV2Process(this).Request();
            }
        }
        
        public void UpdateParam(ValidateSmsParam param)
        {
            Param = param;
        }

        public bool IsVisibleLogo
        {
            get => _isVisibleLogo;
            set => SetProperty(ref _isVisibleLogo, value);
        }

        /// <summary>
        /// Paired with the UnSubscribe in OnDestroy so the handler stops notifying this view model
        /// once the page is gone.
        /// </summary>
        public override void OnAfterAppearing()
        {
            Shared.Business.Components.General.SoftKeyboardHandler.Current.Subscribe(this);
        }

        public override void OnDestroy()
        {
            Shared.Business.Components.General.SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            IsVisibleLogo = !isVisible;
        }

        /// <summary>
        /// EndTime and the current time are both in seconds. With EndTime 1000 and now 940,
        /// remainTime is 60, giving a 60000 ms timer that ticks every 1000 ms. Any running timer is
        /// cancelled before the early return, so an expired record also stops the old countdown. A
        /// remainTime of zero or less only shows the retry option.
        /// </summary>
        private void SetupTimer(SharedTimeWaitSms timeWaitSms)
        {
            long currentSeconds = DateTimeExtender.CurrentSeconds(DateTime.Now);
            long remainTime = timeWaitSms.EndTime - currentSeconds;
            ShowTimer = remainTime > 0;
            _downTimer?.Cancel();

            if (!ShowTimer) return;

            _downTimer = new CountDownTimer(remainTime * 1000, 1000);
            _downTimer.OnTick += (l) =>
            {
                TimeSpan t = TimeSpan.FromMilliseconds(l);
                // Only the minute and second parts are shown: 3700 s (1 h 1 min 40 s) displays as
                // "01 : 40".
                RemainTime = $"{t.Minutes:00} : {t.Seconds:00}";
            };
            _downTimer.OnFinish += () => { ShowTimer = false; };
            _downTimer.StartImmediate();
        }

        /// <summary>
        /// Restarts the SMS listener and always builds a new wait record through RegisterUtils
        /// rather than the cache, so the countdown starts over.
        /// </summary>
        private void ResetTimer()
        {
            RegisterSmsStart();
            var timeWaitSms = RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
            SetupTimer(timeWaitSms);
        }

        /// <summary>
        /// Resends the code through whichever registration call the HTTP config names, and routes
        /// every result to UserRegistryV2Complete. Declining the network dialog ends here without a
        /// request. Param must already be set, because the RegisterV5 branch reads FromSignIn.
        /// </summary>
        protected virtual async void OnResendCodeV2()
        {
            if (!await NetworkDialog.Enable()) return;
            
            var user = User;
            var httpConfig = ConfigParam.GetHttpMethodConfig();
            if (httpConfig.Register == "RegisterV5")
            {
                // The not-email key is displayed only when the page was not reached from sign-in.
                bool displayKey = !Param.FromSignIn;
                RegisterProcess.DoRegister(user, (response, s, arg3) =>
                {
                    UserRegistryV2Complete(response.Code, s, arg3);
                },displayNotEmailKey:displayKey);
            }
            else if (httpConfig.Register == "RegisterV3")
            {
                await RegisterProcess.DoRegisterV3(user, UserRegistryV2Complete);
            }
            else
            {
                await RegisterProcess.DoRegisterV2(user, user.IsCheckRule, UserRegistryV2Complete);
            }
        }

        /// <summary>
        /// The three listed codes restart the countdown without a toast. Any other code shows the
        /// returned text instead.
        /// </summary>
        private void UserRegistryV2Complete(RegisterCode code, string s, User user)
        {
            if (code == RegisterCode.NotDuplicateValidate ||
                code == RegisterCode.SigIn || code == RegisterCode.DuplicateReValidate)
            {
                //hien thi countdown
                ResetTimer();
            }
            else
            {
                //Toast message
                Toast.Show(s);
            }
        }

        /// <summary>
        /// Always shows the returned text. Unlike UserRegistryV2Complete, it restarts the countdown
        /// only for NotDuplicateValidate and SigIn, not for DuplicateReValidate.
        /// </summary>
        private async void OnSignInCode()
        {
            if (!await NetworkDialog.Enable()) return;
            
            await RegisterProcess.DoSignIn(PhoneNumber?.Trim(), (code, s, arg3) =>
            {
                //Toast message
                Toast.Show(s);
                //neu nhu code la gui SMS
                if (code == RegisterCode.NotDuplicateValidate || code == RegisterCode.SigIn)
                {
                    ResetTimer();
                }
            });
        }

        /// <summary>
        /// Stops SMS consent listening before navigating to the permission page.
        /// </summary>
        private void ShowPermissionPage()
        {
            DependencyService.Get<IListenToSmsRetriever>().UnregisterSmsUserConsentApi();
            PageMap.NavigationNextPage.ShowPermissionPage();
        }

        /// <summary>
        /// Returning true marks the back press as handled after the listener is stopped, the
        /// keyboard is closed and RegisterUtils navigates back.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            DependencyService.Get<IListenToSmsRetriever>().UnregisterSmsUserConsentApi();
            NativeHelperService.Current.CloseKeyboard();
            RegisterUtils.GoBackFromValidateSmsPage();
            return true;

        }

        /// <summary>
        /// When state is true the message text is filled into the entries. In both cases the text
        /// is stored through RegisterUtils.SetSharedOtpMessage.
        /// </summary>
        private void RegisterSmsStart()
        {
            DependencyService.Get<IListenToSmsRetriever>().RegisterSmsUserConsentApi((state, s) =>
            {
                if (state)
                {
                    ReadOtpFromMessage(s);
                }

                RegisterUtils.SetSharedOtpMessage(s);
            });
        }

        /// <summary>
        /// Sends the code to ValidateController with a generated password. The same pass value is
        /// captured for ValidateComplete, so the password saved locally is the one that was sent.
        /// </summary>
        private class ValidateSmsRequestProcess
        {
            protected ValidateSmsV2ViewModel ViewModel;

            public ValidateSmsRequestProcess(ValidateSmsV2ViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual async void Request()
            {
                //auto generate code:
                var pass = Utils.CreateKeys(20, 30);

                var request = new ValidateRequest()
                {
                    VerifyCode = ViewModel.VerifyCode,
                    CountryCode = "84",
                    Phone = User.Phone,
                    Password = pass,
                    Uuid = User.Uuid
                };

                // Errors go to ValidateError and results go to ValidateComplete.
                await new ValidateController().IsWaiting().OnSubscribe(request)
                    .OnError((code, response) =>
                    {
                        ValidateError(code);
                    })
                    .OnComplete((response) =>
                    {
                        ValidateComplete(pass, response);
                    });
            }

            /// <summary>
            /// Status 1 or 2 counts as success; 0 or any other value sets an error message. On
            /// success, email, name and image take the response value only when it is not blank.
            /// Any exception is logged and shown as the SMS error toast.
            /// </summary>
            private void ValidateComplete(String pass, ValidateResponse validateResponse)
            {
                try
                {
                    String mess = "";

                    if (validateResponse.Status == 0)
                    {
                        mess = Strings.UserCreateInputError;
                    }
                    else if (validateResponse.Status == 1 ||
                             validateResponse.Status == 2)
                    {
                        //cap nhat email name:
                        User.Email = !string.IsNullOrWhiteSpace(validateResponse.Email)
                            ? validateResponse.Email
                            : User.Email;
                        User.Name = !string.IsNullOrWhiteSpace(validateResponse.Name)
                            ? validateResponse.Name
                            : User.Name;
                        User.ProfileImageLocal = !string.IsNullOrWhiteSpace(validateResponse.Avartar)
                            ? validateResponse.Avartar
                            : User.ProfileImageLocal;

                        //Update password:
                        User.Password = pass;
                        // The updated user goes back into SessionStore and is persisted through
                        // UserDao before navigation.
                        SessionStore.User = User;
                        UserDao.Update(User);
                    }
                    else
                    {
                        mess = Strings.UserCreateInputError;
                    }

                    if (string.IsNullOrEmpty(mess))
                    {
                        ViewModel.ShowPermissionPage();
                    }
                    else
                    {
                        ViewModel.IsCodeError = true;
                        Toast.Show(mess);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    Toast.Show(Strings.ErrorAlertSms);
                }
            }

            /// <summary>
            /// Ignores the error code and always shows the not-connected message.
            /// </summary>
            protected async void ValidateError(ErrorCode i)
            {
                Toast.Show(Strings.NotConnectedServer);
            }
        }

        /// <summary>
        /// VerifyByPhone uses this variant. Its Request builds a ValidateV2Request with NaCode and
        /// RandomKey and calls its own ValidateComplete, which takes a ValidateV2Response and
        /// shares only ValidateError with the base class.
        /// </summary>
        private class ValidateSmsRequestV2Process : ValidateSmsRequestProcess
        {
            public ValidateSmsRequestV2Process(ValidateSmsV2ViewModel viewModel) : base(viewModel)
            {
            }

            public override async void Request()
            {
                //auto generate code:
                var pass = Utils.CreateKeys(20, 30);

                var request = new ValidateV2Request()
                {
                    VerifyCode = ViewModel.VerifyCode,
                    NaCode = "84",
                    Phone = User.Phone,
                    Password = pass,
                    RandomKey = User.Uuid
                };

                await new ValidateV2Controller().IsWaiting().OnSubscribe(request)
                    .OnError((code, response) =>
                    {
                        ValidateError(code);
                    })
                    .OnComplete((response) =>
                    {
                        ValidateComplete(pass, response);
                    });
            }

            private void ValidateComplete(String pass, ValidateV2Response validateResponse)
            {
                try
                {
                    // ResultOk and ResultHaveCert are the only success codes. Any other code flags
                    // the code as wrong and shows the input error toast.
                    if (validateResponse.Code == ValidateCode.ResultOk ||
                        validateResponse.Code == ValidateCode.ResultHaveCert)
                    {
                        //cap nhat email name:
                        User.Email = !string.IsNullOrWhiteSpace(validateResponse.Email)
                            ? validateResponse.Email
                            : User.Email;
                        User.Name = !string.IsNullOrWhiteSpace(validateResponse.Name)
                            ? validateResponse.Name
                            : User.Name;
                        User.ProfileImageLocal = !string.IsNullOrWhiteSpace(validateResponse.AvartarLink)
                            ? validateResponse.AvartarLink
                            : User.ProfileImageLocal;

                        //Update password:
                        User.Password = pass;
                        SessionStore.User = User;
                        UserDao.Update(User);
                        ViewModel.ShowPermissionPage();
                    }
                    else
                    {
                        ViewModel.IsCodeError = true;
                        Toast.Show(Strings.UserCreateInputError);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    Toast.Show(Strings.ErrorAlertSms);
                }
            }
        }
    }
}
