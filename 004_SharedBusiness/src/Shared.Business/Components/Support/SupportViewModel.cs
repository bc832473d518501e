/*
 * View model for the support screen: it loads help entries when the view is created and opens a
 * tapped entry in a web view. Loading checks connectivity first, then runs
 * GetCustomerHelperController with a reused request. An empty helper list is treated as an error,
 * and both the error and no-result paths show the SupportEmpty message. RefreshComplete runs on
 * finish.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Support
{
    public class SupportViewModel : WaitListViewViewModel<HelperNewItem>
    {
        private readonly GetCustomerHelperRequest _request = new GetCustomerHelperRequest();

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GenerateSupportItemInfo();
        }

        private async Task GenerateSupportItemInfo()
        {
            if (!IsNetConnected())
            {
                // With no connection, no request is sent and the list shows the no-network state.
                SetNotNetwork();
                return;
            }

            await new GetCustomerHelperController()
                .OnSubscribe(_request)
                .IsError(response => response.Helpers.Count == 0)
                .OnNoResult(r => { SetNoResult(Strings.SupportEmpty); })
                .OnError((i, response) => { SetError(Strings.SupportEmpty); })
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    var helpers = response.Helpers;
                    // Each response entry becomes a HelperNewItem; if Helpers is null, null is
                    // passed to SetSuccess.
                    var newResponse = helpers?.Select(newResponse2 => new HelperNewItem(newResponse2))
                        .ToObservableCollection();
                    SetSuccess(newResponse);
                });
        }

        public override void ItemTappedExecute(HelperNewItem helper)
        {
            base.ItemTappedExecute(helper);
            // Opens the entry's Link in a WebViewPage under the Support header, showing the
            // entry's title and icon with the primary tint.
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Title = helper.Title,
                Header = Strings.SSupport,
                IsVisibleTitle = true,
                VisibleImage = true,
                ImageSource = helper.Icon,
                TintColor = Colors.Primary,
                WebUrl = helper.Link
            }));
        }
        
    }
}
