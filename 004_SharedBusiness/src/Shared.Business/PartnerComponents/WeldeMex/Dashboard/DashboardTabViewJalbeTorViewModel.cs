/*
 * Extends the base dashboard view model with a bonus-tap command and refreshes the full name when
 * account info changes. After the view is created, it fills ContentViewList with one horizontal
 * highlight row per server group.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Shared.Business.Storage;
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class DashboardTabViewJalbeTorViewModel : DashboardTabViewGalteTixViewModel
    {
        public DashboardTabViewJalbeTorViewModel()
        {
            DashboardBonusTapCommand = new DelegateCommand<DashboardBonusModel>(DashboardBonusTapItem, 2000);
            // Any "AccountUserInfo" message sent by AccountEditViewModel refreshes the shown full
            // name; the user payload is ignored.
            MessagingCenter.Subscribe<Components.Account.AccountEditViewModel, Storage.Bo.User>(this, "AccountUserInfo", (sender, value) => UpdateFullName());
        }

        public DelegateCommand<DashboardBonusModel> DashboardBonusTapCommand { get; }

        public ObservableCollection<View> ContentViewList { get; } = new ObservableCollection<View>();

        protected override void OnCreateView()
        {
            base.OnCreateView();
            // Queued onto the main thread because the load ends by changing ContentViewList, which
            // the view's layout is bound to.
            MainThread.BeginInvokeOnMainThread(UpdateContentView);
        }

        /// <summary>
        /// One scrolling row of highlight places per group, as the server groups them (GetHighlightLocation).
        /// </summary>
        private async void UpdateContentView()
        {
            // Uses the first company's key, or 0 when the session has no company.
            await new GetHighlightLocationController().OnSubscribe(new HighlightLocationRequest
                {
                    CompanyId = SessionStore.Current.Companies.FirstOrDefault()?.CompanyKey ?? 0
                })
                .OnComplete(data =>
                {
                    ContentViewList.Clear();
                    // Groups are ordered by the Sort of their first item's Group, and items within
                    // a group by their own Sort. For example, groups with Sort 2 and Sort 1 show
                    // the Sort 1 row first.
                    foreach (var group in data.HighlightAddressList.Select(DashboardHighLight.Map).GroupBy(h => h.Group.GroupId).OrderBy(g => g.First().Group.Sort))
                    {
                        ContentViewList.Add(new HorizontalScrollListView(group.OrderBy(h => h.Sort).ToList(), group.First().Group, data.MaxItem));
                    }
                });
        }
    }
}
