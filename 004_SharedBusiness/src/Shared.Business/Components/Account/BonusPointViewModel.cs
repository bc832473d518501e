/*
 * Loads the session user's bonus-point history page by page and shows it in a list grouped by day.
 * The view model keeps one request keyed to the user's phone and fetches it when the view is
 * created. Refresh resets it to page 1, and load-more moves it to the next page. Each response is
 * mapped to display models, and the list grouping is then rebuilt. SfListView must be assigned
 * before a successful response arrives, because regrouping dereferences it. The detail model turns
 * raw entries into formatted strings and visibility flags for binding.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.Http;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    public class BonusPointDetailViewModel:WaitListViewViewModel<BonusPointDetailModel>
    {
        /// <summary>
        /// One request object is reused and mutated across refresh and load-more, so its Page holds
        /// the page most recently asked for.
        /// </summary>
        private BonusPointsRequest _request;
        
        public Syncfusion.ListView.XForms.SfListView SfListView { get; set; }

        public BonusPointDetailViewModel()
        {
            _request=new BonusPointsRequest
            {
                Username=SessionStore.User.Phone,
                Page = 1,
                PageSize = GetPageSize()
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetBonusPoint();
        }
        
        private void UpdateGroupTitle()
        {
            // Clearing first keeps repeated loads from stacking a second identical group
            // descriptor.
            SfListView.DataSource.GroupDescriptors.Clear();

            SfListView.DataSource.GroupDescriptors.Add(
                new Syncfusion.DataSource.GroupDescriptor
                {
                    PropertyName = "TimeGroup",
                    KeySelector = (obj1) => ((obj1 as BonusPointDetailModel).TimeGroup),
                });
        }
        protected override async Task RefreshRequest()
        {
            _request.Page = 1;
            // Dropping the loaded items before refetching page 1 means the list is rebuilt from
            // the first page.
            DataSet = null;
            await GetBonusPoint();
        }

        protected override async Task LoadMoreItemsRequest(object obj)
        {
            // The page number is advanced before the fetch, so the request asks for the page after
            // the last one requested.
            _request.Page++;
            await GetBonusPoint();
        }

        private async Task GetBonusPoint()
        { 
            // With no connection, the no-network state is set and no request is sent.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            await new BonusPointsController().OnSubscribe(_request)
                .IsError((response) => response?.BonusPointDetails == null || response.BonusPointDetails.Count == 0)
                .OnError((i, response) =>
                {
                    // Only an empty or failed first page switches the whole view to the
                    // network-error state; later pages just report zero available items.
                    if (_request.Page == 1)
                    {
                        WaitState = WaitViewState.NetworkError;
                    }
                    SetAvailableItem(0);
                })
                .OnFinish(LoadMoreAndRefreshComplete)
                .OnComplete((response) =>
                {
                    // A null detail list passes null here.
                    SetAvailableItem(response.BonusPointDetails?.Count);
                    var data = response.BonusPointDetails?.Select(c => new BonusPointDetailModel(c))
                        .ToObservableCollection();
                    
                    SetSuccess(data);
                    
                    UpdateGroupTitle();
                });
        }
    }

    public class BonusPointDetailModel:BindableBase
    {
        private string _time;
        private string _timeGroup;
        private string _bonusPoint;
        private string _from;
        private string _to;
        private bool _isShowToAddress;
        private bool _isShowFromAddress;
        private string _description;
        private string _newPoint;
        
        public string Time
        {
            get => _time;
            set => SetProperty(ref _time, value);
        }
        
        public string TimeGroup
        {
            get => _timeGroup;
            set => SetProperty(ref _timeGroup, value);
        }

        public string BonusPoint
        {
            get => _bonusPoint;
            set => SetProperty(ref _bonusPoint, value);
        }

        public string NewPoint
        {
            get => _newPoint;
            set => SetProperty(ref _newPoint, value);
        }

        public string From
        {
            get => _from;
            set => SetProperty(ref _from, value);
        }

        public string To
        {
            get => _to;
            set => SetProperty(ref _to, value);
        }


        public bool IsShowToAddress
        {
            get => _isShowToAddress;
            set => SetProperty(ref _isShowToAddress, value);
        }

        public bool IsShowFromAddress
        {
            get => _isShowFromAddress;
            set => SetProperty(ref _isShowFromAddress, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public BonusPointDetailModel(BonusPointModel model)
        {
            // SentTime is a seconds value converted through Second2DateTime. Time keeps hour,
            // minute and date, while TimeGroup keeps only the date for grouping.
            Time= model.SentTime.Second2DateTime().ToString("HH:mm - dd/MM/yyyy");
            TimeGroup= model.SentTime.Second2DateTime().ToString("dd/MM/yyyy"); ;
            From = model.FromAddress;
            To = model.ToAddress;
            // Only Increase entries set the address flags, so for other reward types both flags
            // keep their default of false.
            if (model.RewardType==RewardType.Increase)
            {
                IsShowToAddress = !string.IsNullOrEmpty(model.ToAddress);
                IsShowFromAddress = true;
            }
            // Non-Increase amounts are negated before formatting. For example, a BonusPoint of 50
            // of another type is formatted as -50.
            BonusPoint =string.Format(Strings.BonusPoint,
                model.RewardType==RewardType.Increase?model.BonusPoint:-model.BonusPoint);
            NewPoint = string.Format(Strings.TotalPoint, model.NewPoint);
            Description = model.Description;
        }
    }
}
