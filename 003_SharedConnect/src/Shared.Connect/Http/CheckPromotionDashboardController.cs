/*
 * Binds PromotionDashboardRequest to PromotionDashboardResponse through HttpAction and reports
 * CheckSaleCodeInDashboard as its method name, which differs from the class name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CheckPromotionDashboardController : HttpAction<PromotionDashboardRequest, PromotionDashboardResponse>
    {
        public override string GetMethodName()
        {
            return "CheckSaleCodeInDashboard";
        }
    }
}
