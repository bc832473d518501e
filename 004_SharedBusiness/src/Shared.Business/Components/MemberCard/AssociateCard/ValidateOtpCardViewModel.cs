/*
 * Runs the screen where a user confirms a member card with an OTP. UpdateParam must be called
 * first: it stores the parameters, fills the display model, starts listening for the SMS and
 * starts a countdown. When the countdown ends, the timer label becomes a resend button, and a
 * successful resend restarts both the listener and the countdown. Confirming trims the entered
 * code and sends it with the phone number. A rejected code uses up one of a fixed number of
 * attempts, and an accepted one shows a success dialog that navigates back.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.Card;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System;
using Shared.Core.Widget;
using Shared.Business.Components.Register;
using Shared.Business.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class ValidateOtpCardViewModel : ViewModel
    {
        private const int TimeOut = 60;
        private const int SmsCodeLength = 5;
        /// <summary>
        /// Remaining attempts start at 4 and drop by one per rejected code; a resend does not reset
        /// them.
        /// </summary>
        private int NumberOtpOut { get; set; } = 4;

        private ValidateOtpCardModel _validateOtpCard;
        public ValidateOtpCardModel ValidateOtpCard
        {
            get => _validateOtpCard;
            set => SetProperty(ref _validateOtpCard, value);
        }

        private EntryViewModel _otpEntry;
        public EntryViewModel OtpEntry
        {
            get => _otpEntry;
            set => SetProperty(ref _otpEntry, value);
        }

        private LabelLabelViewModel _otpTimer;
        public LabelLabelViewModel OtpTimer
        {
            get => _otpTimer;
            set => SetProperty(ref _otpTimer, value);
        }

        /// <summary>
        /// Only one countdown is kept: StartTimer and ShowReSendCode cancel the current one before
        /// replacing it or switching to resend.
        /// </summary>
        private CountDownTimer _downTimer;
        private string _alertValidateOtp;
        public string AlertValidateOtp
        {
            get => _alertValidateOtp;
            set => SetProperty(ref _alertValidateOtp, value);
        }

        private ValidateOtpCardParam _param;
        public DelegateCommand ConfirmCommand { get; set; }

        public ValidateOtpCardViewModel()
        {
            OtpEntry = new EntryViewModel
            {
                Placeholder = Strings.EnterCardOtpCode
            };

            OtpTimer = new LabelLabelViewModel
            {
                IsVisible = true,
                Title = Strings.UserVerifyTryOtpBtnTime
            };

            ConfirmCommand = new DelegateCommand(ConfirmExecute);
        }
        public void UpdateParam(ValidateOtpCardParam param)
        {
            _param = param;
            
            ValidateOtpCard = new ValidateOtpCardModel
            {
                CardType = _param.CardType,
                CardClass = _param.CardClass,
                CustomerName = _param.CustomerName,
                ConfirmMethod = _param.ConfirmMethod
            };

            // The phone shown prefers the session user's number and falls back to the parameter
            // only when that is null; the validation request uses the same rule.
            AlertValidateOtp = string.Format(Strings.AlertValidateOtp, Storage.SessionStore.User.Phone ?? _param.PhoneNumber);
            RegisterSmsStart();
            var sendTime = DateTime.Now;
            // A non-positive OtpTimeOut falls back to the 60-second TimeOut. For example,
            // OtpTimeOut 0 sets the deadline to now plus 60 seconds.
            StartTimer(sendTime.AddSeconds(_param.OtpTimeOut > 0 ? _param.OtpTimeOut : TimeOut));
        }

        private void RegisterSmsStart()
        {
            // The callback fills the entry only when state is true, but passes the message to
            // RegisterUtils.SetSharedOtpMessage in either case.
            DependencyService.Get<IListenToSmsRetriever>().RegisterSmsUserConsentApi((state, sms) =>
            {
                if (state)
                {
                    ReadOtpFromMessage(sms);
                }
                RegisterUtils.SetSharedOtpMessage(sms);
            });
        }

        private void ReadOtpFromMessage(string sms)
        {
            OtpEntry.Text = UiUtils.GetFillSmsToForm(sms, SmsCodeLength);
        }

        private void ConfirmExecute()
        {
            // The trimmed text is written back, so the request sends it without surrounding
            // spaces. Empty or whitespace-only input shows a toast and sends nothing.
            OtpEntry.Text = OtpEntry.Text?.Trim();
            if (string.IsNullOrWhiteSpace(OtpEntry.Text))
            {
                Toast.Show(Strings.CardRequireOtp);
                return;
            }

            ValidateCardByOtp();
        }

        private async void ValidateCardByOtp()
        {
            await new ValidateCardByOtpController()
                .IsWaiting()
                .OnSubscribe(new ValidateCardByOtpRequest
                {
                    Otp = OtpEntry.Text,
                    PhoneNumber = Storage.SessionStore.User.Phone ?? _param.PhoneNumber
                })
                .OnError((i, response) =>
                {
                    Toast.Show(response.GetErrorMessage(() =>Strings.ValidateCardError));
                })
                .OnResponse(response =>
                {
                    // Only a Data object whose Status is false counts as a rejected code; any
                    // other response, including one with null Data, reaches the success dialog.
                    // With 4 attempts, the first three rejections clear the entry and show a
                    // toast, and the fourth shows the RegisterCardFalse dialog instead.
                    if (response.Data is { Status: false })
                    {
                        OtpEntry.Text = "";
                        NumberOtpOut--;
                        if (NumberOtpOut > 0)
                        {
                            Toast.Show(response.GetErrorMessage( () =>Strings.OtpCodeIncorrect));
                        }
                        if (NumberOtpOut == 0)
                        {
                            UnitDialog
                                .Get()
                                .SetCloseWhenBackgroundIsClicked(false)
                                .SetMessage(Strings.RegisterCardFalse)
                                .SetAcceptAction( async popup =>{
                                    await LfPopupPage.DismissAsync();
                                })
                                .ShowAsync();
                        }
                        return;
                    }

                    UnitDialog
                        .Get()
                        .SetCloseWhenBackgroundIsClicked(false)
                        .SetMessage(Strings.CreateCardSuccess)
                        .SetAcceptAction(async popup => {
                            await LfPopupPage.DismissAsync();
                            await PageMap.GoBack();
                        })
                        .ShowAsync();
                });
        }

        /// <summary>
        /// Returns the whole seconds from now until the deadline, or -1 for a default DateTime; a
        /// deadline already past gives zero or a negative value.
        /// </summary>
        private long GetSmsRemainTime(DateTime time)
        {
            if (time == default) return -1;
            var i = time.CurrentSeconds();
            var ii = DateTime.Now.CurrentSeconds();
            return i - ii;
        }

        private void StartTimer(in DateTime time)
        {
            var timeOut = GetSmsRemainTime(time);
            OtpEntry.Placeholder = Strings.EnterCardOtpCode;
            OtpEntry.IsVisible = true;
            OtpTimer.IsVisible = true;
            OtpTimer.IsEnable = false;
            _downTimer?.Cancel();
            OtpTimer.Title = Strings.UserVerifyTryOtpBtnTime;
            // The remaining seconds are converted to milliseconds for the timer, which ticks every
            // 1000 ms. For example, a tick value of 60000 ms formats as "01 : 00" and 5000 ms as
            // "00 : 05".
            _downTimer = new CountDownTimer(timeOut * 1000, 1000)
            {
                OnTick = (l =>
                {
                    var m = TimeSpan.FromMilliseconds(l);
                    OtpTimer.Text = $"{m.Minutes:00} : {m.Seconds:00}";
                }),
                OnFinish = ShowReSendCode
            };
            _downTimer.StartImmediate();
        }
        /// <summary>
        /// Turns the timer label into an enabled resend button by changing its title, clearing the
        /// countdown text and wiring ReSendOtpCode as its command. It also runs after a failed
        /// resend so the user can try again.
        /// </summary>
        private void ShowReSendCode()
        {
            _downTimer?.Cancel();
            OtpEntry.IsVisible = true;
            OtpTimer.IsVisible = true;
            OtpTimer.IsEnable = true;
            OtpTimer.Text = string.Empty;
            OtpTimer.Title = Strings.UserVerifyTryOtpCodeBtn;
            OtpTimer.CommandExecute = ReSendOtpCode;
        }

        private async void ReSendOtpCode()
        {
            // Requests a new code with the stored customer details. On success it re-registers the
            // SMS listener and restarts the countdown from the response's OtpTimeOut, falling back
            // to 60 seconds when that is not positive.
            await new RegisterMemberCardController()
                .IsWaiting()
                .OnSubscribe(new RegisterMemberCardRequest
                {
                    PhoneNumber = _param.PhoneNumber,
                    Email = _param.Email,
                    MemberName = _param.CustomerName,
                    Gender = _param.Gender,
                    DateOfBirth = _param.DateOfBirth,
                    CallApi = StatusCallApi.RegisterAssciate
                })
                .OnError((code, response) =>
                {
                    Toast.Show(response.GetErrorMessage(() =>Strings.GetOtpFail));
                    ShowReSendCode();
                })
                .OnResponse(response =>
                {
                    RegisterSmsStart();
                    var sendTime = DateTime.Now;
                    StartTimer(sendTime.AddSeconds(response.Data.OtpTimeOut > 0 ? response.Data.OtpTimeOut : TimeOut));
                });
        }
    }
}
