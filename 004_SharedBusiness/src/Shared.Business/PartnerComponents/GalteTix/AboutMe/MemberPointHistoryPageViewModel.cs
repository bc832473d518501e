/*
 * Loads the signed-in user's point exchange history ten entries at a time into a waiting list view
 * and shows the current point total. OnCreateView builds one shared request from the session
 * user's phone and password and fetches page 1. Refresh resets the request to page 1, and
 * load-more moves to the next page. All three go through GetCardHistoryList, which checks the
 * network and then subscribes to the controller. Each entry is wrapped in
 * MemberPointHistoryViewModel, which splits the signed point value into a magnitude and a deposit
 * or withdrawal type with its colour, icon and label.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public class MemberPointHistoryPageViewModel : WaitListViewViewModel<MemberPointHistoryViewModel>
    {
        string _currentPointStr;

        public string CurrentPointStr
        {
            get => _currentPointStr;
            set => SetProperty(ref _currentPointStr, value);
        }

        /// <summary>
        /// Shared by every fetch, and its PageNumber decides whether results replace or append. It
        /// is only created in OnCreateView, so refresh or load-more before that would dereference
        /// null.
        /// </summary>
        ExchangePointHistoryRequest _request;
        public SfListView SfListView { get; set; }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            _request = new ExchangePointHistoryRequest
            {
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password,
                PageNumber = 1,
                PageSize = 10
            };
            await GetCardHistoryList();
        }

        protected override Task RefreshRequest()
        {
            // Going back to page 1 makes OnComplete call SetSuccess and replace the list instead
            // of appending.
            _request.PageNumber = 1;
            DataSet = null;
            return GetCardHistoryList();
        }

        protected override Task LoadMoreItemsRequest(object obj)
        {
            // The page moves before the fetch, for example from 1 to 2, so the results are
            // appended through LoadMoreSuccess.
            _request.PageNumber++;
            return GetCardHistoryList();
        }

        async Task GetCardHistoryList()
        {
            // When offline, no request is sent and the page number is left as it is.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }
            // A null data object or null list counts as an error. Only an empty first page counts
            // as no result, so an empty later page still reaches OnComplete with zero items.
            await new ExchangePointHistoryController().OnSubscribe(_request)
                   .IsError(result => result?.Data?.PointExchangeHistories == null)
                   .OnError((i, response) => { SetError(Strings.ErrorAlert); })
                   .IsNoResult(result => result.Data.PointExchangeHistories.Count == 0 && _request.PageNumber == 1)
                   .OnNoResult(result => { WaitState = WaitViewState.NoResult; })
                   .OnComplete(data =>
                   {
                       // The total is rewritten on every successful page, not only the first.
                       CurrentPointStr = string.Format(Strings.TotalPoint, data.CurrentPoint);
                       var obs = data?.PointExchangeHistories.Select(c => new MemberPointHistoryViewModel(c)).ToObservableCollection();
                       if (_request.PageNumber == 1)
                       {
                           SetSuccess(obs);
                       }
                       else
                       {
                           LoadMoreSuccess(obs);
                       }

                       LoadMoreAndRefreshComplete();
                       // Receives the number of items in this page, for example 10 for a full
                       // page.
                       SetAvailableItem(obs?.Count);
                   });
        }
    }

    public partial class MemberPointHistoryViewModel : ViewViewModel<PointExchangeHistory>
    {
        public MemberPointHistoryViewModel(PointExchangeHistory model) : base(null, 500)
        {
            Model = model;

            Id = model.Id;
            // The stored value is converted with Second2DateTime and formatted as hour:minute
            // day/month/year.
            DateTimeStr = model.DateTime.Second2DateTime().ToString("HH:mm dd/MM/yyyy");
            Point = Math.Abs(model.Point);
            Note = model.Note;
            // For example, -50 gives Point 50 and Withdrawals, and +20 gives 20 and Deposit. A
            // value of 0 also becomes Withdrawals because the test is strictly greater than zero.
            PointExchangeType = model.Point > 0 ? PointExchangeType.Deposit : PointExchangeType.Withdrawals;
            
            // Any type other than Deposit gets the secondary colour and the point-to-money label.
            switch (PointExchangeType)
            {
                case PointExchangeType.Deposit:
                    TypeColor = Colors.Primary;
                    TypeIcon = "\uF055";
                    TypeStr = Strings.GainPoint;
                    break;
                default:
                    TypeColor = Colors.Second;
                    TypeIcon = "\uF056";
                    TypeStr = Strings.PointToMoneyTitle;
                    break;
            }
        }

        public int Id { get; set; }
        public int Point { get; set; }
        public string TypeStr { get; set; }
        public string TypeIcon { get; set; }
        public string DateTimeStr { get; set; }
        public PointExchangeType PointExchangeType { get; set; }
        public string Note { get; set; }
    }
}
