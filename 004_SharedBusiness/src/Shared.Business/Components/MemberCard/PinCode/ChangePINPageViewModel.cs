/*
 * Runs a two-step card PIN change screen. The view passes in a grid, and eight bordered entries
 * are built into it, each trimmed to one character; the accept button is enabled only while every
 * entry holds text. The first eight-character input is stored as the new PIN and the entries are
 * cleared for re-entry. The second must match it, and then a ChangeCardPinRequest is sent with the
 * session user's phone and password, the serial from UpdateParam and the PIN. UpdateGrid must run
 * before OnCreateView, ResetPinExecute or CommandExecute, because all of them use Entries[0].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Shared.Business.Resources;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Entry = Xamarin.Forms.Entry;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public class ChangePINPageViewModel : Base.BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Entries are kept in column order, so position i is the i-th cell added to EntryGrid; the
        /// text and backspace handlers reach their neighbours by that position.
        /// </summary>
        private List<BackspaceListenerEntry> _entries;

        public List<BackspaceListenerEntry> Entries
        {
            get => _entries;
            set => SetProperty(ref _entries, value);
        }

        private ColumnDefinitionCollection _columnDefinitions;

        public ColumnDefinitionCollection ColumnDefinitions
        {
            get => _columnDefinitions;
            set => SetProperty(ref _columnDefinitions, value);
        }

        private Grid _entryGrid;

        public Grid EntryGrid
        {
            get => _entryGrid;
            set => SetProperty(ref _entryGrid, value);
        }

        private string _description;

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        private TextButtonViewModel _acceptButton;

        public TextButtonViewModel AcceptButton
        {
            get => _acceptButton;
            set => SetProperty(ref _acceptButton, value);
        }

        /// <summary>
        /// This is both the number of entries built and the exact length IsValidate requires of the
        /// joined text.
        /// </summary>
        private const int TextLength = 8;

        private LabelViewModel _alertVm;

        public LabelViewModel AlertVm
        {
            get => _alertVm;
            set => SetProperty(ref _alertVm, value);
        }

        private LabelViewModel _resetPinVm;

        public LabelViewModel ResetPinVm
        {
            get => _resetPinVm;
            set => SetProperty(ref _resetPinVm, value);
        }

        #endregion

        /// <summary>
        /// While _newPin is blank the screen is on its first step; once it is set, the next
        /// accepted input is treated as the confirmation.
        /// </summary>
        private string _newPin;
        private string _newPinConfirm;

        /// <summary>
        /// The serial stays null until UpdateParam is called, and it is sent as-is in the request.
        /// </summary>
        private string _serial;

        public DelegateCommand BackCommand { get; }

        public ChangePINPageViewModel()
        {
            ColumnDefinitions = new ColumnDefinitionCollection();

            Entries = new List<BackspaceListenerEntry>();

            Description = Strings.ChangePinDescription;

            AcceptButton = new TextButtonViewModel
            {
                Name = Strings.BtnNext,
                CommandExecute = CommandExecute,
            };

            // AcceptButton has to be assigned above, because this call dereferences it.
            SetEnableAcceptButton(false);

            BackCommand = new DelegateCommand(BackExecute);

            AlertVm = new LabelViewModel
            {
                IsVisible = false
            };

            ResetPinVm = new LabelViewModel
            {
                IsVisible = false,
                CommandExecute = ResetPinExecute
            };

            Title = Strings.SetupNewPin;
        }

        /// <summary>
        /// Switching both the command flag and the background colour makes a disabled button also
        /// look disabled.
        /// </summary>
        private void SetEnableAcceptButton(bool b)
        {
            AcceptButton.EnableCommand = b;
            AcceptButton.BgColor = b ? Shared.Core.Resources.Colors.Primary : Shared.Business.Resources.Colors.ColorGrayLight;
        }

        /// <summary>
        /// Restores the first-step state. Clearing each entry raises its TextChanged handler with
        /// empty text, which disables the accept button again.
        /// </summary>
        private void ResetPinExecute()
        {
            Title = Strings.SetupNewPin;
            Entries.ForEach(entry => { entry.Text = string.Empty; });
            AlertVm.IsVisible = false;
            ResetPinVm.IsVisible = false;
            _newPin = string.Empty;
            _newPinConfirm = string.Empty;
            Entries[0].Focus();
        }

        /// <summary>
        /// Nothing is cleared first, so a second call would append another eight entries and
        /// columns.
        /// </summary>
        public void UpdateGrid(Grid entryGrid)
        {
            EntryGrid = entryGrid;
            for (int j = 0; j < TextLength; j++)
            {
                AddEntry(j);
            }
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Entries must already be filled by UpdateGrid, or indexing 0 throws
            // ArgumentOutOfRangeException.
            Entries[0].Focus();
        }

        public void UpdateParam(string serial)
        {
            _serial = serial;
        }

        private void BackExecute()
        {
            // On the confirmation step, Back restarts entry instead of leaving the page, so the
            // stored first PIN is discarded.
            if (string.IsNullOrWhiteSpace(_newPin))
                PageMap.Back();
            else ResetPinExecute();
        }

        private async void CommandExecute()
        {
            StringBuilder builder = new StringBuilder();
            // The joined text follows column order. The button is only enabled when no entry is
            // blank, but the length check below still guards direct calls.
            Entries.ForEach(item => builder.Append(item.Text));
            string rs = builder.ToString();

            // IsValidate checks only the length; for example "12345678" passes, while seven
            // characters give the toast and stop here.
            if (IsValidate(rs))
            {
                if (string.IsNullOrWhiteSpace(_newPin))
                {
                    _newPin = rs;
                    ResetPinVm.IsVisible = true;
                    Title = Strings.ReEnterNewPin;
                    // Clearing fires TextChanged on each entry, so accept stays disabled until all
                    // eight are typed again.
                    Entries.ForEach(item => { item.Text = string.Empty; });
                    Entries[0].Focus();
                }
                else
                {
                    _newPinConfirm = rs;
                    // On a mismatch, _newPin is kept. The user can retype the confirmation, or use
                    // ResetPinVm or Back to start over.
                    if (_newPinConfirm.Equals(_newPin))
                    {
                        ChangeCardPinRequest req = new ChangeCardPinRequest
                        {
                            UserName = Storage.SessionStore.User.Phone,
                            Password = Storage.SessionStore.User.Password,
                            Serial = _serial,
                            NewPin = _newPinConfirm
                        };

                        // IsWaiting(true) is chained before the callbacks; transport errors go to
                        // OnError and server replies go to OnComplete.
                        await new ChangeCardPinController()
                            .OnSubscribe(req)
                            .IsWaiting(true)
                            .OnError((code, response) => {
                                Toast.Show(
                                    string.IsNullOrEmpty(response.Message) ?
                                        Strings.ChangePinFailed :
                                        response.Message, ToastDuration.Short);
                            })
                            .OnComplete(async res =>
                            {
                                // A completed call can still fail: any status other than Success
                                // shows the server message, or the generic failure text if it is
                                // empty.
                                if (res.Status != CardPaymentStatus.Success)
                                {
                                    Toast.Show(
                                        string.IsNullOrEmpty(res.Message) ?
                                            Strings.ChangePinFailed :
                                            res.Message, ToastDuration.Short);
                                }
                                else
                                {
                                    // The dialog cannot be closed by tapping its background, so
                                    // its accept action is the only path back, after the popup is
                                    // dismissed.
                                    await UnitDialog.Get()
                                        .SetTitle(Strings.ChangePinSucceed)
                                        .SetMessage(Strings.ChangePinSucceedDialog)
                                        .SetCloseWhenBackgroundIsClicked(false)
                                        .SetAcceptAction(async popup =>
                                        {
                                            await LfPopupPage.DismissAsync();
                                            PageMap.Back();
                                        })
                                        .SetAcceptLabel(Strings.BtnClose)
                                        .Show();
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

        private bool IsValidate(string rs)
        {
            if (rs.Length != TextLength)
            {
                Toast.Show(Strings.PleaseEnter8Numbers, ToastDuration.Short);
                return false;
            }

            return true;
        }

        private void AddEntry(int index)
        {
            SfBorder sfBorder = new SfBorder
            {
                BorderColor = Color.Transparent,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40,
                WidthRequest = 40,
                BackgroundColor = Color.White,
                CornerRadius = 5,
                HasShadow = true,
                ShadowColor = Color.Gray
            };

            // MaxLength 2 lets a second keystroke reach TextChanged, where it is cut back to the
            // first character.
            BackspaceListenerEntry entry = new BackspaceListenerEntry
            {
                Keyboard = Keyboard.Telephone,
                IsTextPredictionEnabled = false,
                MaxLength = 2,
                HeightRequest = 40,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = 40,
                Padding = 0,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                BackspaceCommandParameter = index - 1,
            };

            // The first entry gets no backspace command; entry i clears and focuses entry i-1
            // instead.
            if (index >= 1)
                entry.BackspaceCommand = new DelegateCommand(() => BackspaceCommandExecute(index - 1));

            // The loop index is captured per entry, so each handler knows its own position in
            // Entries.
            entry.TextChanged += (sender, e) => EntryOnTextChanged(e.NewTextValue, index);

            Entries.Add(entry);
            sfBorder.Content = entry;
            // AddHorizontal puts each border in the next column, and AddColumnDefinition then adds
            // a matching star-width column so all cells share the width equally.
            EntryGrid.Children.AddHorizontal(sfBorder);

            AddColumnDefinition();
        }

        private void EntryOnTextChanged(string newText, int index)
        {
            // Any edit hides the mismatch alert.
            AlertVm.IsVisible = false;

            // If text entry of entry is empty then disable Next button.
            if (string.IsNullOrWhiteSpace(newText))
            {
                SetEnableAcceptButton(false);
                return;
            }

            // If text length > 1 then take only first letter to enter.
            if (newText.Length > 1)
            {
                // For example, typing "7" into a box holding "5" gives "57", which is reset to
                // "5". That assignment raises TextChanged again with the single character, and
                // that nested call also moves focus and rechecks the button.
                Entries[index].Text = string.Format("{0}", newText[0]); ;
            }

            // Move to next text box focus.
            if (index + 1 < Entries.Count)
            {
                // The last entry has no successor, so focus stays there.
                Entries[index + 1].Focus();
            }
            // Check if all editors are filled.
            bool flag = Entries.All(entry => !string.IsNullOrWhiteSpace(entry.Text));
            // Accept is enabled only when all entries are non-blank, not just the one that
            // changed.
            SetEnableAcceptButton(flag);
        }

        private void AddColumnDefinition()
        {
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });
        }

        public void BackspaceCommandExecute(object param)
        {
            SetEnableAcceptButton(false);

            // The parameter is the int captured in AddEntry. If parsing fails, result is 0 and the
            // first entry is cleared.
            int.TryParse(param.ToString(), out int result);
            if (Entries[result] != null)
            {
                // Setting empty text raises TextChanged, which disables accept again and hides the
                // alert.
                Entries[result].Text = "";
                Entries[result].Focus();
            }
        }
    }
}
