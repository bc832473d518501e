/*
 * Loads the current user's customer news articles into a waiting list view that also works as a
 * tab, and opens a tapped article in a web view page. View creation and refresh both go through
 * GetListNotifies, which checks the connection, shows loading, and sends one news request. The tab
 * interface methods pass the hosting tab's reload, appear and disappear events on to the base view
 * model's lifecycle calls.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using WaitViewState = Shared.Core.Widget.WaitViewState;

namespace Shared.Business.Components.Notify
{
    public class NotifyTabViewViewModel : WaitListViewViewModel<ArticleRes>, ITabItem, ITabReload,
        ITabUpdate, ITabAppear
    {
        /// <summary>
        /// Backing field for IsVisibleHeaderTab, which is set only through SetProperty.
        /// </summary>
        private bool _isVisibleHeaderTab;

        public bool IsVisibleHeaderTab
        {
            get => _isVisibleHeaderTab;
            set => SetProperty(ref _isVisibleHeaderTab, value);
        }

        /// <summary>
        /// Because this is async void, the caller returns before the articles have loaded, so
        /// OnTabReload cannot wait for the list.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetListNotifies();
        }

        protected override async Task RefreshRequest()
        {
            await GetListNotifies();
        }

        private async Task GetListNotifies()
        {
            if (IsNetConnected())
            {
                WaitState = WaitViewState.Loading;
                // The request sends the user's phone, a company id of 0 and the cached
                // LastSyncTime. An empty article list shows the no-result state, and a null list
                // shows the error state; both use the empty-news message.
                await new CustomerNewsController().OnSubscribe(new ArticleRequest
                    {
                        CompanyId = 0,
                        PhoneNumber = SessionStore.User.Phone,
                        LastSyncTime = Storage.Preference.SharedCache.LastSyncTime
                    })
                    .IsNoResult((response) => response.Articles.Count == 0)
                    .OnNoResult((response) => SetNoResult(Strings.CustomerNewsEmpty))
                    .IsError((response) => response.Articles == null)
                    .OnError((i, response) => SetError(Strings.CustomerNewsEmpty))
                    .OnFinish(RefreshComplete)
                    .OnComplete((response) =>
                    {
                        // Loading is cleared only on success, and DataSet is replaced by a new
                        // observable collection of the returned articles.
                        WaitState = WaitViewState.Normal;
                        DataSet = response.Articles.ToObservableCollection();
                    });
            }
            else
            {
                // With no connection, no request is sent and the no-network state is shown.
                SetNotNetwork();
            }
        }

        public override void ItemTappedExecute(ArticleRes article)
        {
            base.ItemTappedExecute(article);
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Title = LanguageManager.GetDefaultStrings(article.TitleVi, article.TitleEn),
                Header = Strings.NotifyDashboard,
                IsVisibleTitle = true,
                TextIcon = "\uF0F3",
                VisibleIcon = true,
                WebUrl = article.ExternalLink
            }));
        }

        public void OnTabReload()
        {
            // The header is made visible before the reload begins.
            IsVisibleHeaderTab = true;
            OnCreateView();
        }

        /// <summary>
        /// Tab updates need no work in this view model.
        /// </summary>
        public void OnTabUpdate()
        {
        }

        public void OnTabAppearView()
        {
            OnAppearView();
        }

        public void OnTabDisappearView()
        {
            OnDisappearView();
        }
    }
}
