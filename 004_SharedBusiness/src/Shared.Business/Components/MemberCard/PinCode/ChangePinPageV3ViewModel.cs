/*
 * Drives a screen where the user enters a new card PIN twice and submits it. The constructor
 * builds the child view models and caps both entries at the same length. The caller passes the
 * target card and a callback through UpdateParam before the accept button is used. On accept, the
 * two entries are checked in turn for length and then for equality, and the first failure shows an
 * alert and marks one field. If both pass, a change-PIN request is sent with the session user's
 * credentials. On success, a dialog is shown, and accepting it goes back and hands the new PIN to
 * the callback.
 */
using Shared.Business.Base;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Controller.Card;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public class ChangePinPageV3ViewModel : BaseViewModel
    {
        private TextButtonViewModel _acceptButton;
        private const int MaxPinLength = 4;

        private IconViewModel _eyeIcon;
        private IconViewModel _confirmEyeIcon;
        private LabelViewModel _alertVm;
        private EntryRequireViewModel _entryText;
        private EntryRequireViewModel _confirmEntryText;
        private ChangePinParam _param;

        public IconViewModel EyeIcon
        {
            get => _eyeIcon;
            set => SetProperty(ref _eyeIcon, value);
        }

        public IconViewModel ConfirmEyeIcon
        {
            get => _confirmEyeIcon;
            set => SetProperty(ref _confirmEyeIcon, value);
        }

        public EntryRequireViewModel EntryText
        {
            get => _entryText;
            set => SetProperty(ref _entryText, value);
        }

        public EntryRequireViewModel ConfirmEntryText
        {
            get => _confirmEntryText;
            set => SetProperty(ref _confirmEntryText, value);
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

        public ChangePinPageV3ViewModel()
        {
            AcceptButton = new TextButtonViewModel(AcceptExecute);
            AlertVm = new LabelViewModel()
            {
                IsVisible = false
            };

            EyeIcon = new IconViewModel
            {
                Source = "\uf070",
                IconColor = Color.Gray,
                Command = new DelegateCommand(() =>
                {
                    // Each tap flips masking on this entry only, then swaps the icon glyph and
                    // colour to match the new state, so icon and entry stay in step.
                    EntryText.IsPassword = !EntryText.IsPassword;
                    EyeIcon.Source = EntryText.IsPassword ? "\uf070" : "\uf06e";
                    EyeIcon.IconColor = EntryText.IsPassword ? Color.Gray : Colors.Primary;
                }),
            };

            ConfirmEyeIcon = new IconViewModel
            {
                Source = "\uf070",
                IconColor = Color.Gray,
                Command = new DelegateCommand(() =>
                {
                    ConfirmEntryText.IsPassword = !ConfirmEntryText.IsPassword;
                    ConfirmEyeIcon.Source = ConfirmEntryText.IsPassword ? "\uf070" : "\uf06e";
                    ConfirmEyeIcon.IconColor = ConfirmEntryText.IsPassword ? Color.Gray : Colors.Primary;
                }),
            };

            var config = ConfigParam.GetMemberCardAndBonusPointConfig();
            // MaxPinLength is a floor, not a ceiling: a configured length of 6 gives 6, and a
            // configured length of 3 gives 4.
            var pinLength = config.PinLength > MaxPinLength ? config.PinLength : MaxPinLength;
            EntryText = new EntryRequireViewModel()
            {
                IsFocused = true,
                MaxLength = pinLength,
            };
            ConfirmEntryText = new EntryRequireViewModel()
            {
                MaxLength = pinLength,
            };
        }

        /// <summary>
        /// Must run before AcceptExecute reaches the request, because the serial and callback are
        /// read from _param there.
        /// </summary>
        public void UpdateParam(ChangePinParam param)
        {
            _param = param;
        }

        /// <summary>
        /// Bound to the accept button, so it is async void and its result is shown through the
        /// alert, a toast or a dialog rather than returned.
        /// </summary>
        private async void AcceptExecute()
        {
            var pin = EntryText.Text?.Trim();
            // The PIN must be exactly MaxLength characters after trimming. With a length of 4,
            // "123" and "12345" are both rejected. Null or blank input also fails here.
            if (string.IsNullOrEmpty(pin) || pin.Length != EntryText.MaxLength)
            {
                AlertVm.IsVisible = true;
                EntryText.IsError = true;
                // Clears the other field's error flag so only the field that failed stays marked.
                ConfirmEntryText.IsError = false;
                AlertVm.Text = Strings.PinLengthError.Formats(EntryText.MaxLength);
                return;
            }

            var newPinConfirm = ConfirmEntryText.Text?.Trim();
            if (string.IsNullOrEmpty(newPinConfirm) || newPinConfirm.Length != ConfirmEntryText.MaxLength)
            {
                AlertVm.IsVisible = true;
                AlertVm.Text = Strings.ConfirmPinLengthError.Formats(ConfirmEntryText.MaxLength);
                EntryText.IsError = false;
                ConfirmEntryText.IsError = true;
                return;
            }

            // Reached only when both entries have the right length. A mismatch is blamed on the
            // confirmation field.
            if (!newPinConfirm.Equals(pin))
            {
                AlertVm.IsVisible = true;
                AlertVm.Text = Strings.PinDoesNotMatch;
                EntryText.IsError = false;
                ConfirmEntryText.IsError = true;
                return;
            }

            // The new PIN is sent for the card serial given in UpdateParam, authenticated with the
            // phone and password held in SessionStore.
            var req = new ChangeCardPinRequest()
            {
                UserName = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Serial = _param.Serial,
                NewPin = newPinConfirm
            };

            await new ChangeCardPinController().OnSubscribe(req)
                .IsWaiting(true)
                .IsError(response => response?.Data == null || response.Data.Status != CardPaymentStatus.Success)
                .OnError((i, response) =>
                {
                    // Falls back to the generic failure text when the response carries no message
                    // of its own.
                    Toast.Show(response.GetErrorMessage(() => Strings.ChangePinFailed), ToastDuration.Short);
                })
                .OnComplete(async res =>
                {
                    // Background taps do not close the dialog, so the accept action is how the
                    // success flow ends.
                    await UnitDialog.Get()
                        .SetTitle(Strings.ChangePinSucceed)
                        .SetMessage(Strings.ChangePinSucceedDialog)
                        .SetCloseWhenBackgroundIsClicked(false)
                        .SetAcceptAction(async popup =>
                        {
                            await PageMap.GoBack();
                            // Runs after navigating back and receives the new PIN. It is skipped
                            // if no callback was set.
                            _param.Callback?.Invoke(newPinConfirm);
                        })
                        .Show();
                });
        }
    }
}
