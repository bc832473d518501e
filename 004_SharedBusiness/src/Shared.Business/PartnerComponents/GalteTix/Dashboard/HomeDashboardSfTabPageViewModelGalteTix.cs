/*
 * Subclasses the shared home dashboard tab page view model, adding no members beyond an empty
 * constructor.
 */
namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public class HomeDashboardSfTabPageViewModelGalteTix : Components.Dashboard.HomeDashboardTabPageViewModel
    {
        public HomeDashboardSfTabPageViewModelGalteTix()
        {
        }
    }
}
