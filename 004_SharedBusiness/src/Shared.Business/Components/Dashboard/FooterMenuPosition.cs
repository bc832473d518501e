/*
 * Fixed integer page indexes for the footer menu, numbered 0 through 5 from home dashboard to
 * account.
 */
namespace Shared.Business.Components.Dashboard
{
    public class FooterMenuPosition
    {
        #region 페이지 인덱스
        public const int HomeDashboard = 0;
        public const int ActivityDashboard = 1;
        public const int NotifyDashboard = 2;
        public const int PromotionDashboard = 3;
        public const int Wallet = 4;
        public const int Account = 5;
        #endregion
    }
}
