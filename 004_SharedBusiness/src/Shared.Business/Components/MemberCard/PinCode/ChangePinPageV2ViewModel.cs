/*
 * Drives a two-step card PIN change screen: the user types a new PIN, types it again, and only a
 * matching second entry sends a change request built from the session user's phone and password,
 * the card serial and the new PIN. The accept button is enabled only while the entry holds exactly
 * TextLength characters, re-checked on each text change. _newPin marks the step: empty means the
 * first entry is pending, set means the screen waits for confirmation. UpdateParam supplies the
 * serial, which is read only when the request is built, so it has to be called before a
 * confirmation is accepted.
 */
namespace Shared.Business.Components.MemberCard.PinCode
{
    using Shared.Business.Base;
    using Shared.Business.Storage;
    using Shared.Connect.ApiCore;
    using Shared.Connect.Controller.Card;
    using Shared.Core.Constant;
    using Shared.Core.Dialog;
    using Shared.Core.MVVM;
    using Shared.Core.Resources;
    using Shared.Core.Widget;
    using Xamarin.Forms;

    public class ChangePinPageV2ViewModel : BaseViewModel
    {
        private string _description;
        private TextButtonViewModel _acceptButton;
        private IconViewModel _eyeIcon;
        private LabelViewModel _alertVm;
        private LabelViewModel _resetPinVm;

        private string _newPin;
        private string _newPinConfirm;
        private string _serial;
        /// <summary>
        /// Required PIN length, default 8; both the button enable check and IsValid compare the
        /// entry length against it.
        /// </summary>
        public int TextLength { get; set; } = 8;

        public IconViewModel EyeIcon
        {
            get => _eyeIcon;
            set => SetProperty(ref _eyeIcon, value);
        }

        private string _entryText;

        public string EntryText
        {
            get => _entryText;
            set => SetProperty(ref _entryText, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public TextButtonViewModel AcceptButton
        {
            get => _acceptButton;
            set => SetProperty(ref _acceptButton, value);
        }

        public LabelViewModel AlertVm
        {
            get => _alertVm;
            set => SetProperty(ref _alertVm, value);
        }

        public LabelViewModel ResetPinVm
        {
            get => _resetPinVm;
            set => SetProperty(ref _resetPinVm, value);
        }

        public DelegateCommand BackCommand { get; }
        public DelegateCommand OnTextChangeCommand { get; set; }

        private bool _isPassword;

        public bool IsPassword
        {
            get => _isPassword;
            set => SetProperty(ref _isPassword, value); 
        }

        public ChangePinPageV2ViewModel()
        {
            Description = Strings.ChangePinDescription2;
            AcceptButton = new TextButtonViewModel(null)
            {
                Name = Strings.BtnNext,
                CommandExecute = CommandExecute
            };
            // Must run after AcceptButton is assigned, because it writes to that object; the
            // button starts disabled since the entry is empty.
            SetEnableAcceptButton(false);
            BackCommand = new DelegateCommand(BackExecute, 500);
            AlertVm = new LabelViewModel(null, 500)
            {
                IsVisible = false
            };
            ResetPinVm = new LabelViewModel(null, 500)
            {
                IsVisible = false,
                CommandExecute = ResetPinExecute
            };

            Title = Strings.SetupNewPin2;

            OnTextChangeCommand = new DelegateCommand(EntryOnTextChanged, 0);

            // The eye toggle flips IsPassword and swaps glyph and color together: masked shows the
            // first glyph in gray, unmasked shows the second glyph in the primary color.
            EyeIcon = new IconViewModel()
            {
               Source= "\uF070",
               IconColor= Color.Gray,
               Command = new DelegateCommand(() =>
               {
                   IsPassword = !IsPassword;
                   EyeIcon.Source = IsPassword ? "\uF070"  : "\uF06E";
                   EyeIcon.IconColor = IsPassword ? Color.Gray : Colors.Primary;
               }, 500)
            };

            // Set after EyeIcon is built so the starting masked state matches the gray glyph
            // chosen above.
            IsPassword = true;
        }

        /// <summary>
        /// Enabled state and background color change together so the button looks disabled whenever
        /// its command is off.
        /// </summary>
        private void SetEnableAcceptButton(bool b)
        {
            AcceptButton.EnableCommand = b;
            AcceptButton.BgColor = b
                ? Colors.Primary
                : Business.Resources.Colors.ColorGrayLight;
        }

        /// <summary>
        /// Returns to the first step; clearing _newPin is what makes the next accept store a fresh
        /// first entry instead of treating it as a confirmation.
        /// </summary>
        private void ResetPinExecute()
        {
            Title = Strings.SetupNewPin2;
            EntryText = string.Empty;
            AlertVm.IsVisible = false;
            ResetPinVm.IsVisible = false;
            _newPin = string.Empty;
            _newPinConfirm = string.Empty;
        }

        public void UpdateParam(string serial)
        {
            _serial = serial;
        }

        private void BackExecute()
        {
            // On the first step back leaves the page; on the confirm step it only restarts PIN
            // entry and stays on the page.
            if (string.IsNullOrWhiteSpace(_newPin))
            {
                PageMap.Back();
            }
            else
            {
                ResetPinExecute();
            }
        }

        /// <summary>
        /// Each accept first checks length, then either records the first entry or compares the
        /// confirmation with it.
        /// </summary>
        private async void CommandExecute()
        {
            if (IsValid(EntryText))
            {
                if (string.IsNullOrWhiteSpace(_newPin))
                {
                    // Storing the entry and clearing the text switches to the confirm step; the
                    // reset label becomes visible so the user can start over.
                    _newPin = EntryText;
                    ResetPinVm.IsVisible = true;
                    Title = Strings.ReEnterNewPin;
                    EntryText = string.Empty;
                }
                else
                {
                    _newPinConfirm = EntryText;
                    // A mismatch, e.g. "12345678" against "12345679", shows the alert and keeps
                    // _newPin, so only the confirmation has to be retyped.
                    if (_newPinConfirm.Equals(_newPin))
                    {
                        ChangeCardPinRequest req = new ChangeCardPinRequest()
                        {
                            UserName = SessionStore.User.Phone,
                            Password = SessionStore.User.Password,
                            Serial = _serial,
                            NewPin = _newPinConfirm
                        };

                        await new ChangeCardPinController()
                            .OnSubscribe(req)
                            .IsWaiting(true)
                            .OnError((i, response) =>
                            {
                                // Server message is preferred; an empty or null one falls back to
                                // the generic failure text.
                                string mes = string.IsNullOrEmpty(response.Message) ? Strings.ChangePinFailed : response.Message;
                                Toast.Show(mes, ToastDuration.Long);
                            })
                            .OnComplete(async res =>
                            {
                                // Only a Success status shows the dialog; any other status toasts
                                // a message and leaves both stored PINs, so the screen stays on
                                // the confirm step.
                                if (res.Status == CardPaymentStatus.Success)
                                {
                                    await UnitDialog.Get()
                                        .SetTitle(Strings.ChangePinSucceed)
                                        .SetMessage(Strings.ChangePinSucceedDialog)
                                        .SetCloseWhenBackgroundIsClicked(false)
                                        .SetAcceptAction(async popup =>
                                        {
                                            // Dismisses the popup first, then navigates back off
                                            // the change page.
                                            await LfPopupPage.DismissAsync();
                                            PageMap.Back();
                                        })
                                        .SetAcceptLabel(Strings.BtnClose)
                                        .Show();
                                }
                                else
                                {
                                    string mes = string.IsNullOrEmpty(res.Message) ? Strings.ChangePinFailed : res.Message;
                                    Toast.Show(mes, ToastDuration.Long);
                                }
                            });
                    }
                    else
                    {
                        AlertVm.IsVisible = true;
                    }
                }
            }
        }

        private bool IsValid(string rs)
        {
            // Only length is checked, not that the characters are digits; with TextLength 8,
            // "1234567" is rejected with a toast.
            if (rs.Length != TextLength)
            {
                Toast.Show(Strings.PleaseEnter8Numbers, ToastDuration.Long);
                return false;
            }

            return true;
        }

        private void EntryOnTextChanged()
        {
            // Tracks exact length, so going from 8 to 9 characters disables the button again.
            bool b = (EntryText.Length == TextLength) ? true : false;
            SetEnableAcceptButton(b);

        }
    }
}
