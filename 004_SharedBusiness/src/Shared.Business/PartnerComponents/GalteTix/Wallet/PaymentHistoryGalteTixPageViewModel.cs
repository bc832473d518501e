/*
 * Loads the signed-in user's payment history one page at a time and hands it to the base wait-list
 * view model as card view models. A single request object is kept across all loads. Refresh resets
 * it to page one and clears the data, and load-more moves it to the next page. Both then call
 * GetCardHistoryList, which sets a no-network state or sends the request and routes the reply to
 * no-result, error or completion handling.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Wallet;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    public class PaymentHistoryGalteTixPageViewModel : WaitListViewViewModel<GalteTixHistoryPaymentCardViewModel>
    {
        /// <summary>
        /// Its PageNumber is the only field changed after construction, and it decides whether a
        /// reply counts as a first page.
        /// </summary>
        private GetHistoryPaymentV2Request _v2Request;
        
        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetCardHistoryList();
        }

        public PaymentHistoryGalteTixPageViewModel()
        {
            // Credentials are read from SessionStore once, here, so later loads reuse them.
            _v2Request = new GetHistoryPaymentV2Request
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                PageNumber = 1,
                PageSize = 10,
            };
        }
        
        protected override async Task RefreshRequest()
        {
            // Resetting to page one makes the reply go to SetSuccess instead of LoadMoreSuccess.
            _v2Request.PageNumber = 1;
            DataSet = null;
            await GetCardHistoryList();
        }

        protected override async Task LoadMoreItemsRequest(object obj)
        {
            // For example, after two load-more calls the request asks for page 3.
            _v2Request.PageNumber += 1;
            await GetCardHistoryList();
        }

        private async Task GetCardHistoryList()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
            }
            else
            {
                // Null Models counts as an error. An empty list is a no-result only on page one,
                // so an empty later page reaches OnComplete with zero items.
                await new GetHistoryPaymentV2Controller().OnSubscribe(_v2Request)
                    .IsError(res => res.Data.Models == null)
                    .IsNoResult(res => res.Data.Models.Count == 0 && _v2Request.PageNumber == 1)
                    .OnNoResult(res => SetNoResult(""))
                    .OnError((_, response) => SetError(response?.Message))
                    .OnComplete(_ =>
                    {
                        var dataset = _.Models?
                            .Select(c => new GalteTixHistoryPaymentCardViewModel(c))
                            .ToObservableCollection();

                        LoadMoreAndRefreshComplete();
                        if (_v2Request.PageNumber == 1)
                        {
                            SetSuccess(dataset);
                        }
                        else
                        {
                            LoadMoreSuccess(dataset);
                        }

                        // Passes null when Models was null.
                        SetAvailableItem(dataset?.Count);
                    });
            }
        }
    }
}
