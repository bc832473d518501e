/*
 * Runs the book-for-other option on the confirm screen and keeps its label and selected state
 * matched to SessionStore.ActiveBooked.OtherUser. Tapping the option opens BookForOtherPageG7 with
 * the stored user and payment. Accepting there saves the user, refreshes the label, passes the
 * payment to IBookOtherInject and goes back. The cancel command asks for confirmation before
 * clearing the user through ResetBookForOther, which is also the page's cancel action.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Config;
using Shared.Business.Storage.Bo;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther
{
    public class BookOtherViewModel : BindableBase
    {
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        
        private ConfirmIconTextViewModel _bookForOther;
        public ConfirmIconTextViewModel BookForOther
        {
            get => _bookForOther;
            private set => SetProperty(ref _bookForOther, value);
        }

        private readonly IBookOtherInject _bookOtherInject;

        public DelegateCommand CancelOtherUserCommand { get; set; }

        public BookOtherViewModel(IBookOtherInject bookOtherInject)
        {
            _bookOtherInject = bookOtherInject;
            
            var confirmConfig = ConfigParam.GetConfirmConfig();

            CancelOtherUserCommand = new DelegateCommand(CancelOtherUserExecute, 500);

            BookForOther = new ConfirmIconTextViewModel(BookForOtherExecute)
            {
                IsVisible = confirmConfig.IsOtherBook,
                Text = Strings.BookForOther
            };
            
            // Matches the label to any other user already in the session, so that user shows when
            // the screen opens.
            UpdateBookForOther(ActiveBooked.OtherUser);
        }

        private void CancelOtherUserExecute()
        {
            // There is nothing to cancel unless the option is selected and a user is stored.
            if (!BookForOther.IsSelected || ActiveBooked.OtherUser == null)
            {
                return;
            }

            PairDialog.Get()
                .SetTitle(Strings.CancelBookForOtherInfo)
                .SetMessage(Strings.CancelBookForOtherConfirm)
                .SetCancelAction(popup =>
                {
                    // Declining keeps the stored other user and navigates back.
                    PageMap.Back();
                })
                .SetAcceptAction(popup =>
                {
                    ResetBookForOther();
                })
                .ShowAsync();
        }

        private void ResetBookForOther()
        {
            ActiveBooked.ResetOtherUser();

            BookForOther.Text = Strings.BookForOther;

            BookForOther.IsSelected = false;
        }

        private void UpdateBookForOther(User model)
        {
            // A user without a phone counts as no user: a null model or an empty Phone clears the
            // session user and resets the label.
            if (string.IsNullOrEmpty(model?.Phone))
            {
                ResetBookForOther();

                return;
            }

            // Shows the name when there is one and the phone otherwise, so an empty Name with
            // Phone set gives the phone number as the label.
            BookForOther.Text = !string.IsNullOrEmpty(model.Name) ? model.Name : model.Phone;

            BookForOther.IsSelected = true;
        }

        private void BookForOtherExecute()
        {
            // The current payment is passed on only when its PaymentType is Bookme; any other
            // payment, or no payment, passes null.
            BookForOtherParamG7 param = new BookForOtherParamG7()
            {
                IsEditable = true,

                PaymentType = _bookOtherInject.GetCurrentPayment()?.PaymentType == Connect.Constant.PaymentAppId.Bookme ? _bookOtherInject.GetCurrentPayment() : null,
                OtherUserModel = ActiveBooked.OtherUser,
                CancelAction = ResetBookForOther,
                AcceptAction = (user, payment) =>
                {
                    // The user is stored before UpdateBookForOther runs, so the session and the
                    // label agree; a user without a phone is then cleared again by the reset.
                    ActiveBooked.OtherUser = user;
                    
                    UpdateBookForOther(user);
                    
                    _bookOtherInject.UpdatePaymentMethod(payment);
                    
                    PageMap.Back();
                }
            };

            PageMap.Next(new BookForOtherPageG7(param));
        }
    }
}
