/*
 * Shows a list of member cards that can be associated, each wrapped in a MemberCardV7ViewModel.
 * The list is first filled from the page parameter through UpdateParam. A refresh replaces it by
 * querying the card detail controller with the signed-in user's phone and password. Choosing a
 * card through AcceptCommand opens the association page for that card.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class ListAssociateCardViewModel : WaitListViewViewModel<MemberCardV7ViewModel>
    {
        public DelegateCommand<MemberCardV7ViewModel> AcceptCommand { get; set; }

        public ListAssociateCardViewModel()
        {
            AcceptCommand = new DelegateCommand<MemberCardV7ViewModel>(ConfirmCard, 500L);
        }

        public void UpdateParam(ListAssociateCardParam param)
        {
            // No null check is made here, so param and its CardDetails must both be set.
            SetDataSuccess(param.CardDetails.Select(ConvertToVm));
        }

        protected override Task RefreshRequest() => GetListCardAssociate();

        private async Task GetListCardAssociate()
        {
            // Without a network, no request is sent and the no-network state is shown instead.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            var request = new CustGetCardDetailV6Request()
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };

            await new CustGetCardDetailV7Controller().OnSubscribe(request)
               .OnError((code, response) => SetError(response.GetErrorMessage(Strings.ErrorAlert)))
               .OnFinish(RefreshComplete)
               .OnComplete(response =>
               {
                   // Only a processing status fills the list, and a null CardDetails passes null
                   // to SetSuccess. Any other status shows the server message in a dialog that
                   // background taps cannot close, and accepting it navigates back.
                   if (response.Status == CardPaymentStatus.IsProcessing)
                   {
                       SetSuccess(response.CardDetails?.Select(ConvertToVm).ToObservableCollection());
                   }
                   else
                   {
                       UnitDialog.Get()
                           .SetCloseWhenBackgroundIsClicked(false)
                           .SetMessage(response.Message)
                           .SetAcceptAction(popup => PageMap.Back())
                           .ShowAsync();
                   }
               });
        }

        private MemberCardV7ViewModel ConvertToVm(MemberCardV7Model model) => new MemberCardV7ViewModel().Update(model);

        private void ConfirmCard(MemberCardV7ViewModel item)
        {
            // The card's underlying model is passed on, flagged as coming from this list page.
            PageMap.Next(new AssociateMemberCardPage(new AssociateMemberCardParam
            {
                AssociatingCard = item.Model,
                IsFromListPage = true
            }));
        }
    }
}
