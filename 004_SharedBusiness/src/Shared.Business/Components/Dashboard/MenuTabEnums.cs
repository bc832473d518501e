/*
 * Defines menu tab indexes 0 to 3 and a tab key whose only value is 5.
 */
namespace Shared.Business.Components.Dashboard
{
    public enum EnumMenuTabs
    {
        Dashboard = 0,
        ActivityView = 1,
        NotifyView = 2,
        PromotionView = 3,
    }

    public enum TabKeyType
    {
        MyJobsComingUp = 5,
    }
}
