/*
 * Handles the promotion tab of the notification view by reusing LeftTabProcess and its shared view
 * model. It swaps the data source and the tap action. GetListNotifies requests promotion news for
 * the session user and fills DataSet with one wrapper per promotion. ItemTappedExecute opens the
 * tapped promotion's link in a web page instead of expanding it in place.
 */
using Shared.Business.Languages;
using Shared.Connect.Http;
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.Http.Core;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Syncfusion.DataSource.Extensions;
using Shared.Business.Form;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    public class CenterTabProcess : LeftTabProcess
    {
        public CenterTabProcess(NotifyTabViewGalteTixViewModel vm) : base (vm)
        {
        }

        public override async void RefreshRequest()
        {
            await GetListNotifies();
        }

        public override void ItemTappedExecute(ArticleViewModelGaltetix article)
        {
            // Only items built from PromotionNews have this property set, so the null-conditionals
            // let a news item through with every page field left null instead of throwing.
            var promotionNews = article.PromotionNewViewModel?.Model;
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Title = LanguageManager.GetDefaultStrings(promotionNews?.TitleVi, promotionNews?.TitleEn),
                Header = Strings.NewsPromotionTitle,
                IsVisibleTitle = true,
                VisibleImage = true,
                ImageSource = promotionNews?.Thumb,
                TintColor = Color.Transparent,
                WebUrl = LanguageManager.GetDefaultStrings(promotionNews?.LinkVi, promotionNews?.LinkEn)
            }));
        }

        public override async Task GetListNotifies()
        {
            // Without a connection, the view is put in its no-network state and no request is
            // sent.
            if (!ViewModel.IsNetConnected())
            {
                ViewModel.SetNotNetwork();
                return;
            }

            // Credentials come from the stored session user, and the location is sent as zero
            // coordinates.
            var request = new PromotionNewsRequest
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CurrentLocationLat = 0,
                CurrentLocationLong = 0
            };
            // OnError shows the empty-promotion message, OnFinish ends the pull-to-refresh, and
            // OnComplete hides the wait view and fills the list.
            await new GetPromotionNewsController().OnSubscribe(request)
                .OnError((i, response) =>
                {
                    ViewModel.SetError(Strings.NewsPromotionEmpty);
                })
                .OnFinish(ViewModel.RefreshComplete)
                .OnComplete(response =>
                {
                    ViewModel.WaitState = WaitViewState.Hide;
                    // The whole collection is replaced rather than merged, so each refresh
                    // rebuilds the list from the response alone.
                    ViewModel.DataSet = response.PromotionNewLst.Select(x => new ArticleViewModelGaltetix(x))
                        .ToObservableCollection();
                });
        }
    }
}
