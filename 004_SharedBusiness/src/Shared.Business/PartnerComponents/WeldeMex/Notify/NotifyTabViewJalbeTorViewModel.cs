/*
 * Loads customer news articles page by page into a waiting-list view, marks each as read or
 * unread, and opens a detail page when one is tapped. A single request object is shared by every
 * load path: retry and refresh reset its page number to 1, load-more increments it, and all of
 * them then call GetListNotifies. That method checks the network, shows a loading state, sends the
 * request, and on success either replaces the list for page 1 or appends to it. The read news ids
 * and the last sync time are kept in SharedCache.
 */
using System.Threading.Tasks;
using Shared.Business.Storage.Preference;
using Shared.Connect;
using System;
using System.Linq;
using Shared.Business.PartnerComponents.GalteTix.Notify;
using Shared.Connect.Controller;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.WeldeMex.Notify
{
    public class NotifyTabViewJalbeTorViewModel : WaitListViewViewModel<ArticleViewModel>
    {
        /// <summary>
        /// Changed in place by the paging methods, so the page number always reflects the most
        /// recently requested page; page size stays at 10.
        /// </summary>
        private CustomerNewsV3Request _request;

        public NotifyTabViewJalbeTorViewModel()
        {
            _request = new CustomerNewsV3Request
            {
                PageSize = 10,
                PageNumber = 1,
                CompanyId = 0,
                PhoneNumber = Shared.Business.Storage.SessionStore.User.Phone,
                LastSyncTime = SharedCache.LastSyncTime
            };
        }

        protected override async void RetryErrorExecute()
        {
            _request.PageNumber = 1;
            await GetListNotifies();
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetListNotifies();
        }

        public override void ItemTappedExecute(ArticleViewModel article)
        {
            article.IsRead = true;
            PageMap.Next(new NotifyDetail(new NotifyDetailPageParams
            {
                Title = article.Title,
                Header = Strings.Notify,
                IsVisibleTitle = true,
                TextIcon = "\uF0F3",
                VisibleIcon = true,
                WebUrl = article.ExternalLink
            }));

            // Only the first tap on an article lowers the notification count; later taps find its
            // id in NotifyReads and skip this block.
            if (!SharedCache.NotifyReads.ContainsKey(article.NewsId))
            {
                SessionStore.Current.NotificationNumber -= 1;
                // change read
                var notifyReads = SharedCache.NotifyReads;
                notifyReads.Add(article.NewsId, article.NewsId.ToString());
                SharedCache.NotifyReads = notifyReads;
            }
        }

        protected override Task LoadMoreItemsRequest(object obj)
        {
            // For example, after pages 1 and 2 have loaded, this requests page 3.
            _request.PageNumber++;
            return GetListNotifies();
        }

        protected override Task RefreshRequest()
        {
            _request.PageNumber = 1;
            DataSet = null;
            return GetListNotifies();
        }

        public async Task GetListNotifies()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }
            WaitState = WaitViewState.Loading;
            await new CustomerNewsV3Controller().OnSubscribe(_request)
                .IsNoResult(response => _request.PageNumber == 1 && (response.Data.Articles == null || response.Data.Articles.Count == 0))
                .OnNoResult(response =>
                {
                    SetNoResult(Strings.CustomerNewsEmpty);
                    SharedCache.LastSyncTime = DateTimeExtender.CurrentSeconds(DateTime.Now);
                })
                .OnError((i, response) =>
                {
                    SetError(Strings.CustomerNewsEmpty);
                })
                .OnFinish(LoadMoreAndRefreshComplete)
                .OnComplete(response =>
                {
                    var dict = SharedCache.NotifyReads;
                    WaitState = WaitViewState.LoadingSkeleton;
                    var articles = response.Articles.Select(model =>
                    {
                        // When LastSyncTime is 0, every article is shown as read; otherwise only
                        // ids found in NotifyReads count as read, and a null dictionary marks all
                        // of them unread.
                        model.IsMessageRead = SharedCache.LastSyncTime == 0 || (dict?.ContainsKey(model.NewsId) ?? false);
                        return new ArticleViewModel(model);
                    }).ToObservableCollection();

                    if (_request.PageNumber == 1)
                    {
                        // On page 1, the creation time of the first returned article becomes the
                        // new sync time.
                        SharedCache.LastSyncTime = DateTimeExtender.ClientCurrentSeconds(response.Articles[0].CreatedTime);
                        SetDataSuccess(articles);
                    }
                    else
                    {
                        LoadMoreSuccess(articles);
                    }
                    // Receives the count of this page only, not the running total.
                    SetAvailableItem(articles?.Count);
                });
        }
    }
}
