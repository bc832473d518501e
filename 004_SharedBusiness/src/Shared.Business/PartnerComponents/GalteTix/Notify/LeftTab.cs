/*
 * Drives the customer news tab of the notification view. It loads articles for the session user's
 * phone, marks the ones already read using a cached dictionary of news IDs, and keeps at most one
 * item expanded on tap. Results are written into the shared view model's DataSet and WaitState.
 * The refresh, load and tap members are virtual, so CenterTabProcess can replace the data source
 * and tap action while keeping this view model.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.Storage;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Connect.Http.Core;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    public class LeftTabProcess
    {
        protected NotifyTabViewGalteTixViewModel ViewModel { get; set; }

        public LeftTabProcess(NotifyTabViewGalteTixViewModel vm)
        {
            ViewModel = vm;
        }

        public virtual async void RefreshRequest()
        {
            await GetListNotifies();
        }

        public virtual async Task GetListNotifies()
        {
            if (!ViewModel.IsNetConnected())
            {
                ViewModel.SetNotNetwork();
                return;
            }

            // Shows the progress indicator before the request; OnComplete hides it again.
            ViewModel.WaitState = WaitViewState.Progress;

            var request = new CustomerNewsV2Controller().OnSubscribe(new ArticleRequestV2
            {
                CompanyId = 0,
                PhoneNumber = SessionStore.User.Phone,
            });

            // A null or empty article list counts as no result and shows the empty-news message.
            await request.IsNoResult(response => response.Data.Articles == null || response.Data.Articles.Count == 0)
                .OnNoResult(response =>
                {
                    ViewModel.SetNoResult(Strings.CustomerNewsEmpty);
                })
                .OnError((i, response) =>
                {
                    ViewModel.SetError(Strings.CustomerNewsEmpty);
                })
                .OnFinish(ViewModel.RefreshComplete)
                .OnComplete(response =>
                {
                    // Only the presence of a news ID as a key marks an article read. If the cache
                    // is null, every article starts unread.
                    var dict = Storage.Preference.SharedCache.NotifyReads;
                    ViewModel.WaitState = WaitViewState.Hide;
                    ViewModel.DataSet = response.Articles.Select
                        (
                            model =>
                            {
                                var isRead = dict?.ContainsKey(model.NewsId) ?? false;
                                model.IsMessageRead = isRead;
                                return new ArticleViewModelGaltetix(model);
                            }
                        )
                        .ToObservableCollection();
                });
        }

        public virtual void ItemTappedExecute(ArticleViewModelGaltetix article)
        {
            // Each tap flips the expanded state. Collapsing does nothing more, while expanding
            // also marks the item read and persists its ID.
            article.ArticleViewModel.IsExpanded = !article.ArticleViewModel.IsExpanded;
            if (article.ArticleViewModel.IsExpanded)
            {
                article.ArticleViewModel.IsRead = true;
                // Collapsing every other item keeps at most one article expanded at a time.
                ViewModel.DataSet.ForEach(element =>
                {
                    if (element != article)
                    {
                        element.ArticleViewModel.IsExpanded = false;
                    }
                });
                
                // Checking the key first keeps Add from throwing on an ID already stored. The
                // updated dictionary is then assigned back through the NotifyReads property.
                if (!(Storage.Preference.SharedCache.NotifyReads.ContainsKey(article.ArticleViewModel.NewsId)))
                {
                    var readNotifies = Storage.Preference.SharedCache.NotifyReads;
                    readNotifies.Add(article.ArticleViewModel.NewsId, article.ArticleViewModel.NewsId.ToString());
                    Storage.Preference.SharedCache.NotifyReads = readNotifies;
                }
            }
        }
    }
}
