/*
 * Drives the form for booking on someone else's behalf: passenger name, phone number, an optional
 * pay-by-card choice, and a list of earlier passengers from BookOtherHistoryDao. UpdateParam must
 * run before the commands, since it fills the form and supplies the callbacks that Cancel and
 * Accept invoke; OnCreateView loads the history. Tapping, pinning or removing a history entry
 * rewrites the form or the store and reloads the list. Accept validates the phone, asks for
 * confirmation, re-checks card eligibility when card is chosen, and hands a new User plus the
 * chosen payment item to the accept callback.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Storage;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther
{
    public class BookForOtherPageViewModel : ListViewViewModel<BookOtherHistoryModel>
    {
        /// <summary>
        /// Set only by UpdateParam; CancelExecute reads its OtherUserModel without a null check.
        /// </summary>
        private BookForOtherParamG7 _param;

        private string _passengerName;
        public string PassengerName
        {
            get => _passengerName;
            set => SetProperty(ref _passengerName, value);
        }
        
        
        private CheckBoxViewModel<PaymentTypesItem> _payWithCard;
        public CheckBoxViewModel<PaymentTypesItem> PayWithCard
        {
            get => _payWithCard;
            set => SetProperty(ref _payWithCard, value);
        }
        
        /// <summary>
        /// Bound height of the history list: 80 per entry, 0 when there is none.
        /// </summary>
        private double _heightRequest;
        public double HeightRequest
        {
            get => _heightRequest;
            set => SetProperty(ref _heightRequest, value);
        }
        
        private EntryRequireViewModel _phoneNumber;
        public EntryRequireViewModel PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public DelegateCommand AcceptCommand { get; set; }
        
        public DelegateCommand CancelCommand { get; set; }
        
        public DelegateCommand OpenContactCommand { get; set; }
        
        public DelegateCommand<BookOtherHistoryModel> TapRemoveCommand { get; set; }
        
        public DelegateCommand<BookOtherHistoryModel> TapPinCommand { get; set; }
        
        public DelegateCommand<BookOtherHistoryModel> TapCommand { get; set; }
        
        public BookForOtherPageViewModel()
        {
            OpenContactCommand = new DelegateCommand(OpenContactExecute, 500);
            
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
            
            CancelCommand = new DelegateCommand(CancelExecute, 500);
            
            // TextChangeExecute routes each edit of the phone entry through OnPhoneNumberChange,
            // which filters it and flags its format.
            PhoneNumber = new EntryRequireViewModel(null, 500)
            {
                TextChangeExecute = OnPhoneNumberChange
            };
            
            // ChangePayWithCard is the checkbox's change callback; it decides what to do from the
            // current IsChecked.
            PayWithCard = new CheckBoxViewModel<PaymentTypesItem>(ChangePayWithCard, 500);
            
            TapRemoveCommand = new DelegateCommand<BookOtherHistoryModel>(OnRemoveHistory, 500);
            
            TapPinCommand = new DelegateCommand<BookOtherHistoryModel>(OnPinHistory, 500);

            TapCommand = new DelegateCommand<BookOtherHistoryModel>(TappedExecute, 500);
        }

        public void UpdateParam(BookForOtherParamG7 param)
        {
            _param = param;

            // Guarantees a User, so the Name and Phone reads here and in CancelExecute never meet
            // a null model.
            _param.OtherUserModel ??= new User();

            PayWithCard.Model = param.PaymentType;
            
            // The box starts ticked exactly when a payment type came in with the parameter.
            PayWithCard.IsChecked = param.PaymentType != null;

            PassengerName = param.OtherUserModel.Name;
            
            PhoneNumber.Text = param.OtherUserModel.Phone;
        }

        public override void OnCreateView()
        {
            UpdateDataHistory();
        }

        private void TappedExecute(BookOtherHistoryModel t)
        {
            PhoneNumber.Text = t.Model.PhoneNumber;
            
            PassengerName = t.Model.Name;
            
            // For a card entry the box is first unticked, so ChangePayWithCard takes its fetch
            // branch and picks the card method afresh. Because that call is async void, the box is
            // ticked only after the request returns, and it stays unticked if the request fails.
            if (t.Model.IsPayWithCard)
            {
                PayWithCard.IsChecked = false;

                ChangePayWithCard();
            }
            else
            {
                PayWithCard.Model = null;

                PayWithCard.IsChecked = false;
            }
        }

        private void UpdateDataHistory()
        {
            var bookOtherHistories = BookOtherHistoryDao.GetAllBookOtherHistory();
            
            // The list is hidden when the store returns no entries, and its height and data are
            // cleared.
            IsVisible = !bookOtherHistories.Empty();

            if (!IsVisible)
            {
                HeightRequest = 0;
                
                DataSet?.Clear();
                
                return;
            }
            
            // For example, 3 stored entries give a height of 240.
            HeightRequest = 80 * bookOtherHistories.Count;
            
            // The whole collection is replaced on every reload; card entries get the primary
            // colour and the others the secondary.
            DataSet = bookOtherHistories.Select(history => new BookOtherHistoryModel(history)
            {
                PaymentColor = history.IsPayWithCard ? Colors.Primary : Colors.Second
                
            }).ToObservableCollection();
        }
        
        private void OnPhoneNumberChange(string obj)
        {
            // Works on the entry's current Text, not the passed value, and writes back whatever
            // Utils.FilterNumber returns.
            PhoneNumber.Text = Utils.FilterNumber(PhoneNumber.Text);

            PhoneNumber.IsError = !PhoneNumberUtils.IsVnPhoneNumber(PhoneNumber.Text);
        }

        /// <summary>
        /// Treats IsChecked as the state before the toggle. Unticked means fetch the payment
        /// methods and tick only when the PaymentAppId.Bookme entry exists; ticked means clear the
        /// model and untick. Each failure shows the same toast and leaves the box unticked.
        /// </summary>
        private async void ChangePayWithCard()
        {
            if (!PayWithCard.IsChecked)
            {
                var httpResponse = await BookingUtils.GetPaymentMethod();

                if (httpResponse.IsError())
                {
                    Toast.Show(Strings.BookOtherHistoryPaymentNotSupport, ToastDuration.Normal);
                    
                    return;
                }

                // The first matching entry wins; the result is null when the list has none of that
                // type.
                PayWithCard.Model = httpResponse.Data.PaymentTypes.FirstOrDefault(item => item.PaymentType == PaymentAppId.Bookme);

                if (PayWithCard.Model == null)
                {
                    Toast.Show(Strings.BookOtherHistoryPaymentNotSupport, ToastDuration.Normal);
                    
                    return;
                }

                PayWithCard.IsChecked = true;
            }
            else
            {
                PayWithCard.Model = null;
                
                PayWithCard.IsChecked = false;
            }
        }

        /// <summary>
        /// Uses the contacts permission as it stands and asks once if it is not granted. If it is
        /// still refused, a dialog offers to open the app settings. Any exception ends in a toast
        /// whose wording depends on the platform.
        /// </summary>
        private async void OpenContactExecute()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.ContactsRead>(); 

                if (status == PermissionStatus.Granted)
                {
                    // Not awaited: PickContactAsync is async void and handles its own exceptions,
                    // so this try block does not see them.
                    PickContactAsync();

                    return;
                }

                status = await Permissions.RequestAsync<Permissions.ContactsRead>();

                if (status == PermissionStatus.Granted)
                {
                    PickContactAsync();

                    return;
                }

                await UnitDialog.Get()
                    .SetAcceptLabel(Strings.Settings)
                    .SetMessage(Strings.ContactListReadRequest)
                    .SetAcceptAction(popup =>
                    {
                        NativeHelperService.Current.OpenAppSetting("");
                    })
                    .Show();
            }
            catch (Exception)
            {
                Toast.Show(Utils.iOS
                        ? "Lỗi mở danh bạ: bạn hãy kiểm tra đã cấu hình quyền danh bạ hay chưa?"
                        : "Lỗi: Mở danh bạ",
                    ToastDuration.Normal);
            }
        }

        private async void PickContactAsync()
        {
            try
            {
                var contact = await Contacts.PickContactAsync();

                // A null contact means nothing was picked, and the form stays as it was.
                if (contact == null)
                {
                    return;
                }
                // Only the first phone is taken; a contact without phones sets the number to null
                // while the name is still updated.
                var number = contact.Phones?.FirstOrDefault()?.PhoneNumber;
                
                PhoneNumber.Text = number;

                PassengerName = contact.GetContactDisplayName();
            }
            catch (Exception)
            {
                Toast.Show("Lỗi: Không lấy được danh bạ", ToastDuration.Normal);
            }
        }

        /// <summary>
        /// With no phone on the incoming user it goes straight back without asking. Otherwise the
        /// dialog's cancel only goes back, while its accept also runs the cancel callback before
        /// going back.
        /// </summary>
        private async void CancelExecute()
        {
            if (string.IsNullOrWhiteSpace(_param.OtherUserModel.Phone))
            {
                PageMap.Back();
                
                return;
            }

            await PairDialog.Get()
                .SetTitle(Strings.CancelBookForOtherInfo)
                .SetMessage(Strings.CancelBookForOtherConfirm)
                .SetCancelAction(popup =>
                {
                    PageMap.Back();
                })
                .SetAcceptAction(popup =>
                {
                    _param?.CancelAction?.Invoke();
                    
                    PageMap.Back();
                })
                .Show();
        }

        private async void AcceptExecute()
        {
            if (string.IsNullOrWhiteSpace(PhoneNumber.Text))
            {
                Toast.Show(Strings.UserRegisterPhoneEmpty, ToastDuration.Normal);
                
                return;
            }
            
            // IsValid checks the trimmed text and its error callback shows the pattern toast; a
            // false result stops here.
            var isFormat = PhoneNumberUtils.IsValid(PhoneNumber.Text?.Trim(), error =>
            {
                Toast.Show(Strings.AccountsPatternPhone, ToastDuration.Normal);
            });
            
            if(!isFormat) return;

            // Only chooses the wording of the confirmation message.
            var paymentMethod = PayWithCard.IsChecked ? Strings.BookOtherPaymentMethodCard : Strings.CustomerPay;

            await PairDialog.Get()
                .SetTitle(Strings.BookForOtherConfirm)
                .SetMessage($"{Strings.BookForOtherConfirmSpanText} {PhoneNumber.Text}, {paymentMethod}?")
                .SetAcceptAction(async (popup) =>
                {
                    // Card bookings are re-checked with GetUserBookForOtherConfig(true). When that
                    // is disabled, a dialog that a tap outside cannot dismiss clears the card
                    // choice on accept, and the accept callback is not called.
                    if (PayWithCard.IsChecked)
                    {
                        var httpResponse = await OtherBookingUtils.GetUserBookForOtherConfig(true);

                        if (!httpResponse.IsBookForOtherEnable)
                        {
                            await UnitDialog.Get()
                                .SetMessage(Strings.CardDoesNotAllowBookForOther)
                                .SetCloseWhenBackgroundIsClicked(false)
                                .SetAcceptAction((popup1) =>
                                {
                                    PayWithCard.Model = null;
                                    PayWithCard.IsChecked = false;
                                })
                                .Show();
                            return;
                        }
                    }
                    
                    // The callback gets a fresh User built from the form, not the incoming one,
                    // plus PayWithCard.Model as the payment item.
                    _param?.AcceptAction?.Invoke(new User() {Phone = PhoneNumber.Text, Name = PassengerName, IsPayWithCard = PayWithCard.IsChecked}, PayWithCard.Model);
                })
                .Show();
        }

        /// <summary>
        /// Deletes by the entry's Id only after confirmation, then reloads so the list, its
        /// visibility and its height match the store.
        /// </summary>
        private async void OnRemoveHistory(BookOtherHistoryModel model)
        {
            await PairDialog.Get().SetTitle(Strings.BookOtherHistoryDeleteAlert)
                .SetMessage(Strings.BookOtherHistoryDeleteConfirm)
                .SetAcceptAction(popup =>
                {
                    BookOtherHistoryDao.Delete(model.Model.Id);
                    
                    UpdateDataHistory();
                })
                .Show();
        }
        
        private void OnPinHistory(BookOtherHistoryModel model)
        {
            // The timestamp is refreshed on both pin and unpin, before the flag flips and the row
            // is saved and reloaded.
            model.Model.Datetime = DateTime.Now.CurrentSeconds();
            
            model.Model.IsPin = !model.Model.IsPin;

            BookOtherHistoryDao.UpdateDb(model.Model);
            
            UpdateDataHistory();
        }
    }
}
