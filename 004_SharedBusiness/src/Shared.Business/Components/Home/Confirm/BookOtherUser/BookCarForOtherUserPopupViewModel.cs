/*
 * Backs a popup about booking for another user, where accepting dismisses all popups and opens a
 * page showing the active booking's other user. Cancelling that page resets the other user, while
 * accepting stores the chosen user on the session's active booking, runs AcceptCallback and goes
 * back.
 */
using System;
using System.Data.Common;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    public class BookCarForOtherUserPopupViewModel : BindableBase
    {
        public Action AcceptCallback { get; set; }

        public DelegateCommand AcceptCommand { get; set; }
        public DelegateCommand DismissCommand { get; set; }

        public BookCarForOtherUserPopupViewModel()
        {
            AcceptCommand = new DelegateCommand(AcceptExecute, 500L);
            DismissCommand = new DelegateCommand(LfPopupPage.Dismiss, 500L);
        }

        private async void AcceptExecute()
        {
            await LfPopupPage.DismissAll();

            // The cancel path resets this captured booking, while the accept path reads
            // SessionStore.ActiveBooked again when it runs.
            var activeBooked = SessionStore.ActiveBooked;
            PageMap.Next(new BookForOtherPage(new BookForOtherParam
            {
                Model = activeBooked.OtherUser,
                CancelAction = () =>
                {
                    activeBooked.ResetOtherUser();
                },
                AcceptAction = (User model) =>
                {
                    SessionStore.ActiveBooked.OtherUser = model;
                    // AcceptCallback is optional and runs before PageMap.Back.
                    AcceptCallback?.Invoke();

                    PageMap.Back();
                }
            }));
        }

    }
}
