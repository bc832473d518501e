/*
 * Backs a screen where the user sets a password after an SMS code step. VerifyByPhone checks
 * connectivity and that a password was entered, then hands off to a nested request object. That
 * object sends the OTP from UpdateParam, the session user's phone and Uuid, and the password. On a
 * success code it saves the password and any returned profile fields to the session user and the
 * store, then opens the permission page. UpdateParam must run before a verify press, and the
 * keyboard subscription lasts from OnAfterAppearing until OnDestroy.
 */
using Shared.Business.Base;
using Shared.Business.Components.General;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System;

namespace Shared.Business.Components.Register
{
    public class SetupPasswordViewModel : BaseViewModel, ISoftKeyboardCycle
    {
        private string _password;
        private string _phoneNumber;
        private bool _isCodeError;
        private bool _isFocus;

        /// <summary>
        /// Reads SessionStore.User on every access; being static, it is also reachable from the
        /// nested request class.
        /// </summary>
        private static User User => SessionStore.User;

        public DelegateCommand VerifyByPhoneCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }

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

        public virtual string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public bool IsFocus
        {
            get => _isFocus;
            set => SetProperty(ref _isFocus, value);
        }

        private bool _isVisibleLogo = true;
        public bool IsVisibleLogo
        {
            get => _isVisibleLogo;
            set => SetProperty(ref _isVisibleLogo, value);
        }

        /// <summary>
        /// Request dereferences _param.Otp, so a verify before UpdateParam raises a
        /// NullReferenceException.
        /// </summary>
        private SetupPasswordParam _param;

        public SetupPasswordViewModel()
        {
            VerifyByPhoneCommand = new DelegateCommand(VerifyByPhone, 500L);
            BackCommand = new DelegateCommand(() => OnBackButtonPressed(), 500L);
        }

        public void UpdateParam(SetupPasswordParam param)
        {
            _param = param;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Only shows the phone number; the request takes its phone from User.Phone directly.
            PhoneNumber = User.Phone;
            InitFocus();
        }

        public override void OnAfterAppearing()
        {
            // Paired with the UnSubscribe in OnDestroy so keyboard callbacks stop once the page is
            // gone.
            SoftKeyboardHandler.Current.Subscribe(this);
        }

        public override void OnDestroy()
        {
            SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        protected virtual void InitFocus()
        {
            IsFocus = true;
        }

        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            // The logo is hidden while the keyboard is up, e.g. isVisible true gives IsVisibleLogo
            // false.
            IsVisibleLogo = !isVisible;
        }

        protected virtual void VerifyByPhone()
        {
            // Clears any error mark from an earlier attempt before the new checks run.
            IsCodeError = false;

            if (!UiUtils.CheckConnection())
            {
                return;
            }

            // A null or empty password shows a toast and marks the error without sending anything.
            if (string.IsNullOrEmpty(Password))
            {
                Toast.Show(Strings.UserVerifyTitle);
                IsCodeError = true;
                return;
            }

            // Each press builds a fresh process object bound to this view model.
            new ValidateSmsRequestV2Process(this).Request();
        }

        private void ShowPermissionPage()
        {
            PageMap.NavigationNextPage.ShowPermissionPage();
        }

        public override bool OnBackButtonPressed()
        {
            // The keyboard is closed before navigating back, and true reports the back press as
            // handled.
            NativeHelperService.Current.CloseKeyboard();

            PageMap.Back();
            return true;
        }

        private class ValidateSmsRequestV2Process
        {
            private readonly SetupPasswordViewModel _viewModel;

            public ValidateSmsRequestV2Process(SetupPasswordViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Being async void, VerifyByPhone does not await it, and results arrive only through
            /// the OnError and OnComplete callbacks.
            /// </summary>
            public async void Request()
            {
                var message = new ValidateV2Request()
                {
                    VerifyCode = _viewModel._param.Otp,
                    NaCode = "84",
                    Phone = User.Phone,
                    Password = _viewModel.Password,
                    RandomKey = User.Uuid
                };

                await new ValidateV2Controller().IsWaiting().OnSubscribe(message).OnError((code, response) =>
                {
                    ValidateError(code);
                }).OnComplete((response) =>
                {
                    // Password is read again when the response arrives, so it is the field's value
                    // at completion time, not at send time.
                    ValidateComplete(_viewModel.Password, response);
                });
            }

            private void ValidateError(ErrorCode i)
            {
                Toast.Show(Strings.NotConnectedServer);
            }

            /// <summary>
            /// Both success codes save the password and navigate; only VALIDATE_SUCCESS_MISS_INFO
            /// also merges profile fields from the response.
            /// </summary>
            private void ValidateComplete(string pass, ValidateV2Response validateResponse)
            {
                try
                {
                    if (validateResponse.Code == ValidateCode.VALIDATE_SUCCESS
                        || validateResponse.Code == ValidateCode.VALIDATE_SUCCESS_MISS_INFO)
                    {
                        if (validateResponse.Code == ValidateCode.VALIDATE_SUCCESS_MISS_INFO)
                        {
                            // Each field keeps its stored value when the response holds null or
                            // whitespace, e.g. an Email of "  " leaves User.Email unchanged.
                            User.Email = !string.IsNullOrWhiteSpace(validateResponse.Email) ? validateResponse.Email : User.Email;
                            User.Name = !string.IsNullOrWhiteSpace(validateResponse.Name) ? validateResponse.Name : User.Name;
                            User.ProfileImageLocal = !string.IsNullOrWhiteSpace(validateResponse.AvartarLink) ? validateResponse.AvartarLink : User.ProfileImageLocal;
                        }

                        User.Password = pass;
                        // The updated user is written back to the session before it is persisted
                        // through UserDao.
                        SessionStore.User = User;
                        UserDao.Update(User);
                        _viewModel.ShowPermissionPage();
                    }
                    else
                    {
                        _viewModel.IsCodeError = true;
                        Toast.Show(Strings.UserCreateInputError);
                    }
                }
                catch (Exception e)
                {
                    // Any exception while handling the response is logged and shown as an SMS
                    // error toast, and the page does not navigate.
                    Logger.Debug(e);
                    Toast.Show(Strings.ErrorAlertSms);
                }
            }
        }
    }

    /// <summary>
    /// Carries the OTP from the earlier step into this view model through UpdateParam.
    /// </summary>
    public class SetupPasswordParam
    {
        public string Otp { get; set; }
    }
}
