/*
 * Drives a phone-number sign-in screen. An entry view model checks each edit and rewrites a pasted
 * country-code prefix. The sign-in command cleans, format-checks and validates the number, then
 * calls the shared sign-in process, whose result code leads to the SMS validation page, the
 * sign-up page or a message dialog. Sign-up gets a callback that, on a success code, refills the
 * number and retries sign-in. UpdateParam is the entry point that prefills the number and can sign
 * in at once.
 */
using System;
using Shared.Business.Components.Account;
using Shared.Business.Components.General;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
 
    public class SignInPageViewModel : CopyRightViewModel, ISoftKeyboardCycle
    {
    	public DelegateCommand DoRegisterCommand { get; set; }
        public DelegateCommand DoSignInCommand { get; set; }
        private EntryRequireViewModel _phoneNumber;
        public EntryRequireViewModel PhoneNumber
        {
            get => _phoneNumber;
            private set => SetProperty(ref _phoneNumber, value);
        }
        public View LanguageView { get; set; }
        public AccountConfig AccountConfig { get; set; }
        public ImageViewModel Logo { get; set; }
        
      
        public SignInParam Param { get; set; }
        public SignInPageViewModel()
        {
            AccountConfig = ConfigParam.GetAccountConfig();

            DoRegisterCommand = new DelegateCommand(UserRegistry);
            DoSignInCommand = new DelegateCommand(UserSignIn);

            Logo = Constants.SignInLogo;

            LanguageView = PageMap.NavigationNextPage.LanguageView;
            
            // Each edit re-validates the trimmed text and sets the error flag before any prefix
            // rewrite; the lambda reads the PhoneNumber property, which refers to p once the
            // assignment below has run.
            var p = new EntryRequireViewModel
            {
	            MaxLength = RegisterUtils.GetMaxPhoneNumber(),
	            TextChangeExecute = s =>
	            {
		            PhoneNumber.IsError = ValidateFormExecute(s?.Trim()) != PhoneNumberError.None;
		            ReplaceCountryCode();
	            }
            };
            PhoneNumber = p;
        }
        
        /// <summary>
        /// When user paste a number into the entry (ex: 84921123523), replace 84 with 0 -> 0921123523
        /// </summary>
        public void ReplaceCountryCode()
        {
	        // Prefixes are tried in list order and the return after the first match means at most
	        // one prefix is rewritten, and only its leading occurrence.
	        foreach (var prefixFormat in RegisterUtils.PreFixNumberFormats)
	        {
		        var prefix = prefixFormat.Item1;
		        var replaceWith = prefixFormat.Item2;
		        if (PhoneNumber.Text.StartsWith(prefix))
		        {
			        PhoneNumber.Text = PhoneNumber.Text.ReplaceFirst(prefix, replaceWith);
			        return;
		        }
	        }
        }
        
        // Cập nhật dữ liệu đầu vào để xử lý
        public void UpdateParam(SignInParam param)
        {
	        Param = param;
	        
	        // A non-blank phone in Param wins; otherwise the session user's phone is used, which
	        // may itself be null.
	        PhoneNumber.Text = string.IsNullOrWhiteSpace(Param?.Phone) ? SessionStore.User?.Phone : Param?.Phone;
	        
	        // Auto-login signs in straight away with the number just filled in, going through the
	        // same checks as the button.
	        if (Param is { IsAutoLogin: true }) // Check trường hợp tự động login
	        {
		        UserSignIn();
	        }
        }
        
        public override void OnCreateView()
        {
        }
        
        public override void OnAfterAppearing()
        {
	        SoftKeyboardHandler.Current.Subscribe(this);
        }
        
        public void NotifyOnSoftKeyboard(bool isVisible)
        {
	        // Hides the version label while the soft keyboard is shown, for as long as the
	        // subscription made on appearing is active.
	        IsVisibleVersion = !isVisible;
        }
        
        
        private void UserSignIn()
        {
	        if (!UiUtils.CheckConnection()) return;
	        
	        // Whitespace is removed and written back to the entry before the format check, so the
	        // check and the entry both see the cleaned number.
	        PhoneNumber.Text = PhoneNumber.Text.RemoveWhitespace();
	        var checkFormatPhoneNumberState = RegisterUtils.CheckPhoneNumber(PhoneNumber.Text); 
	        // Any non-success format state shows the InvalidLength alert, whatever the actual
	        // cause.
	        if (checkFormatPhoneNumberState.State != RegisterPhoneNumberFormatState.Success)
	        {
                PhoneNumber.IsError = true;
                Toast.Show(AccountProperty.PhoneNumberErrorAlerts[PhoneNumberError.InvalidLength], ToastDuration.Short);
                return;
            }
	        
	        // From here on the KeyRegister value from the format check is used, not the entry
	        // text.
	        var phoneNumber = checkFormatPhoneNumberState.KeyRegister;
            var inputError = ValidateFormExecute(phoneNumber);
	        if (inputError != PhoneNumberError.None) // if error
			{
				PhoneNumber.IsError = true;
                Toast.Show(AccountProperty.PhoneNumberErrorAlerts[inputError], ToastDuration.Short);
                return;
            }
            PhoneNumber.IsError = false;
            DoUserSignIn(phoneNumber);
        }
        
		/// <summary>
		/// Repeats the validate-then-sign-in tail of UserSignIn for a number that is already
		/// normalized.
		/// </summary>
		private void ProcessSignIn(string phoneNumber)
		{
            var inputError = ValidateFormExecute(phoneNumber);
			if (inputError != PhoneNumberError.None) // if error
			{
				PhoneNumber.IsError = true;
                Toast.Show(AccountProperty.PhoneNumberErrorAlerts[inputError], ToastDuration.Short);
                return;
            }
			PhoneNumber.IsError = false;
            DoUserSignIn(phoneNumber);
        }

		private async void DoUserSignIn(string phoneNumber)
		{
			var timeWaitSmsV2 = SharedCache.TimeWaitSmsV2;
			if (timeWaitSmsV2 != null)
			{
				// Skips a new request when this is the session user's number and now lies strictly
				// inside the cached window: with StartTime 1000 and EndTime 1120, now 1050 opens
				// the validation page, while now 1120 sends a new request.
				var currentTimeSeconds = DateTime.Now.CurrentSeconds();
				var checkInSmsValidateTime = SessionStore.User?.Phone == phoneNumber && currentTimeSeconds > timeWaitSmsV2.StartTime && currentTimeSeconds < timeWaitSmsV2.EndTime;
				if (checkInSmsValidateTime)
				{
					ShowValidateSmsPage();
					return;
				}
			}
			
			await RegisterProcess.DoSignIn(phoneNumber, (code, s, _) =>
			{
				// Recording the wait window here is what lets the check above skip the next
				// request; the return keeps the final else from also showing a dialog.
				if (code == RegisterCode.RequestOtp)	// OTP sent
				{
					Toast.Show(s, ToastDuration.Short);
					RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
					ShowValidateSmsPage();
					return;
				}

				// An OTP already sent opens the validation page without resetting the wait window.
				if (code == RegisterCode.InvalidOtp)	// OTP has been sent
				{
					Toast.Show(s, ToastDuration.Short);
					ShowValidateSmsPage();
				}
				else if (code == RegisterCode.PhoneNotRegister) // User not signup with phoneNumber -> push to signup
				{
					ShowWhenPhoneNotSignup(s);
				}
				else
				{
					UnitDialog.Get().SetMessage(s).ShowAsync();
				}

			});
		}

		/// <summary>
		/// Toasts the server message, then opens sign-up with the current number.
		/// </summary>
		protected void ShowWhenPhoneNotSignup(string s)
		{
			Toast.Show(s, ToastDuration.Short);
			UserRegistry();
		}

		private void ShowValidateSmsPage()
		{
			var p = new ValidateSmsParam
			{
				FromSignIn = true,
			};
			RegisterUtils.ShowValidateSmsPage(p);
		}

		/// <summary>
		/// Replaces the session user with a new one before sign-up, so a later fallback read of
		/// SessionStore.User?.Phone comes from this new user.
		/// </summary>
		private void UserRegistry()
		{
			// Khởi tạo user mới
			SessionStore.User = new User();
			var p = new RegisterParam
			{
				Phone = PhoneNumber.Text?.Trim(),
				Callback = (registerCode, phone) =>
				{
					// Only this code triggers a retry, which re-runs the connection and format
					// checks in UserSignIn.
					if (registerCode == RegisterCode.SignUpSuccessPleaseSignIn)
					{
						PhoneNumber.Text = phone;
						UserSignIn();
					}
				}
			};
			// Hiển thị form đăng ký
            RegisterUtils.ShowSignUpPage(p);
        }

        public override void OnDisappearView()
        {
	        // Unsubscribes here and again on destroy, matching the subscription made on appearing.
	        SoftKeyboardHandler.Current.UnSubscribe(this);
        }
        public override void OnDestroy()
        {
	        SoftKeyboardHandler.Current.UnSubscribe(this);
        }
        private PhoneNumberError ValidateFormExecute(string phoneNumber)
        {
	        // PhoneNumberError.None means valid; any other value is a key into the alert table.
	        return PhoneNumberUtils.IsValid(phoneNumber);
        }
    }

    /// <summary>
    /// Input passed to UpdateParam: an optional phone to prefill and whether to sign in
    /// immediately.
    /// </summary>
    public class SignInParam
    {
	    public string Phone { get; set; }
	    public bool IsAutoLogin { get; set; }
    }
}
