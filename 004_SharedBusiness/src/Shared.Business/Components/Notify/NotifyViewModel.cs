/*
 * Shows the current user's customer news articles in a waiting list view and opens a tapped
 * article in a web view page. View creation and refresh both call GetListNotifies, which checks
 * the connection, shows loading and sends one news request for the user's phone.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.Languages;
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
    public class NotifyViewModel : WaitListViewViewModel<ArticleRes>
    {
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
                // Unlike NotifyTabViewViewModel, this request sends no LastSyncTime. A null or
                // empty article list both go to the error state with the empty-news message, so
                // there is no separate no-result state.
                await new CustomerNewsController().OnSubscribe(new ArticleRequest
                    {
                        CompanyId = 0,
                        PhoneNumber = SessionStore.User.Phone
                    })
                    .IsError((response) => response.Articles == null || response.Articles.Count == 0)
                    .OnError((i, response) => SetError(Strings.CustomerNewsEmpty))
                    .OnFinish(RefreshComplete)
                    .OnComplete((response) =>
                    {
                        WaitState = WaitViewState.Normal;
                        // On success, DataSet is replaced by a new observable collection of the
                        // returned articles.
                        DataSet = response.Articles.ToObservableCollection();
                    });
            }
            else
            {
                // With no connection, no request is sent.
                SetNotNetwork();
            }
        }

        public override void ItemTappedExecute(ArticleRes article)
        {
            base.ItemTappedExecute(article);
            // LanguageManager picks the title from TitleVi or TitleEn, and the article's
            // ExternalLink opens under the notify dashboard header.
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
    }
}
