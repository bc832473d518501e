/*
 * Loads the signed-in user's pending reference-code requests into a waiting list view and lets the
 * user accept or reject each one. The list is fetched whenever the page appears and on every
 * refresh, using the session's phone, password and first company key. Empty, failed and successful
 * responses put the list into its no-result, error or success state. Accepting or rejecting sends
 * an update for one item, shows a toast for the outcome, then replaces the list with the models
 * the update returns.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.ReferenceCode;
using Shared.Connect.Controller.BaseRequest;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core.Log;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Account
{
    public class ConfirmRefPageViewModel : WaitListViewViewModel<ConfirmRefViewModel>
    {
        public DelegateCommand<ConfirmRefViewModel> AcceptCommand { get; set; }
        public DelegateCommand<ConfirmRefViewModel> RejectCommand { get; set; }

        public ConfirmRefPageViewModel()
        {
            // Both commands lead to UpdateRefCode and differ only in the status they send.
            AcceptCommand = new DelegateCommand<ConfirmRefViewModel>(AcceptRefCode, 500L);
            RejectCommand = new DelegateCommand<ConfirmRefViewModel>(RejectRefCode, 500L);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
        }

        public override async void OnAfterAppearing()
        {
            base.OnAfterAppearing();

            // Call API get list confirm
            Logger.Debug("OnAfterAppearing");
            // This runs on each appearance, so coming back to the page fetches the list again.
            await GetListConfirmRefCodes();
        }

        protected override Task RefreshRequest()
        {
            return GetListConfirmRefCodes();
        }

        public async Task GetListConfirmRefCodes()
        {
            Logger.Debug("GetListConfirmRefCodes *************");
            // With no network, the code only sets the not-network state; the request below still
            // runs afterwards.
            if (!IsNetConnected())
                SetNotNetwork();

            await new GetRefCodeController()
                .IsWaiting()
                .IsNoResult(response => response.Data.Models.Empty())
                .OnNoResult(response =>
                {
                    SetNoResult("");
                })
                .OnFinish(RefreshComplete)
                .OnSubscribe(new AppRequest()
                {
                    UserName = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? default,
                })
                .OnError((code, response) =>
                {
                    SetError(response.GetErrorMessage(Strings.ErrorAlert));
                })
                .OnComplete(response =>
                {
                    SetSuccess(response.Models.Select(model => new ConfirmRefViewModel(model)).ToObservableCollection());
                });
        }

        private void AcceptRefCode(ConfirmRefViewModel item)
        {

            UpdateRefCode(item, ReferCodeStatus.Invited);
        }

        private void RejectRefCode(ConfirmRefViewModel item)
        {
            UpdateRefCode(item, ReferCodeStatus.Rejected);
        }
        private async void UpdateRefCode(ConfirmRefViewModel item, ReferCodeStatus status)
        {
            var request = new UpdateRefCodeRequest
            {
                UserName = SessionStore.User.Phone,
                ReferCode = SessionStore.User.MyRefId,
                ReferCodeStatus = status,
                Id = item.Id
            };

            await new UpdateRefCodeController()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    Toast.Show(response.GetErrorMessage(Strings.ErrorAlert));
                })
                .OnComplete(response =>
                {
                    // Statuses other than Success and NoExist show no toast, but the list is still
                    // replaced below.
                    if (response.CrudRefCodeStatus == CrudRefCodeStatus.Success)
                    {
                        if (status == ReferCodeStatus.Invited)
                        {
                            Toast.Show(Strings.VerifySucceed);
                        }
                        else
                        {
                            Toast.Show(Strings.RejectSucceed);
                        }
                    }
                    else if (response.CrudRefCodeStatus == CrudRefCodeStatus.NoExist)
                    {
                        Toast.Show(Strings.AccountNotExist);
                    }
                    // If Models is null, the null-conditional chain passes null to SetSuccess.
                    SetSuccess(response.Models?.Select(model => new ConfirmRefViewModel(model)).ToObservableCollection());
                });
        }
    }
}
