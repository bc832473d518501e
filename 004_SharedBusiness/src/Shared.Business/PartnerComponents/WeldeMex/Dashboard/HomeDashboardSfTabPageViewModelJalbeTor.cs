/*
 * Keeps the badge on the coming-up jobs tab in step with the session's notification count, setting
 * it when the view is created and again each time it appears.
 */
using Shared.Business.Components.Dashboard;
using Shared.Business.Storage;
using System.Linq;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class HomeDashboardSfTabPageViewModelJalbeTor : HomeDashboardTabPageViewModel
    {
        public override void OnCreateView()
        {
            base.OnCreateView();
            UpdateBadgeNumber(SessionStore.Current.NotificationNumber);
        }

        public void UpdateBadgeNumber(int value)
        {
            // Only acts when the tab manager is the JalbeTor variant; any other manager leaves
            // badges untouched.
            if(DashboardTabManager is DashboardTabManagerJalbeTor manager)
            {
                var item = manager.TabItems.FirstOrDefault(content => content.Key == (int)TabKeyType.MyJobsComingUp);
                // With no coming-up tab present, the value is simply dropped.
                if (item is null)
                {
                    return;
                }
                item.BadgeNumber = value;
            }
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            UpdateBadgeNumber(SessionStore.Current.NotificationNumber);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
