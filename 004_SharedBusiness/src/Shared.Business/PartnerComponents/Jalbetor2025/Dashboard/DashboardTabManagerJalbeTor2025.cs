using System.Collections.Generic;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.Jalbetor2025.AboutMe;
using Shared.Business.Resources;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Dashboard
{
    /// <summary>
    /// JalbeTor2025 Dashboard Tab 매니저
    /// DashboardTabManagerHpGo를 상속받아 JalbeTor2025 전용 Tab 설정을 제공합니다.
    /// 항상 4개 Tab을 유지하며, 2025년 버전은 About Me Tab에 JALBETOR2025 View를 사용합니다.
    /// </summary>
    public class DashboardTabManagerJalbeTor2025 : DashboardTabManagerJalbeTor
    {
        public override Dictionary<int, TabItemModel> MenuConfigDic
        {
            get
            {
                const int index0 = 0;
                const int index1 = 1;
                const int index2 = 3;
                const int index3 = 5;

                return new Dictionary<int, TabItemModel>
                {
                    {
                        index0, new TabItemModel(() => Strings.HomeDashboard,
                            () => PageMap.NavigationNextPage.GetDashboardTabView(), false)
                    },
                    {
                        index1, new TabItemModel(() => Strings.ActivityDashboard,
                            () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(true), true)
                    },
                    {index2, new TabItemModel(() => Strings.PromotionDashboard, () => new PromotionInfoTabView(true), true)},
                    // JalbeTor2025 차이점: About Me Tab에 JALBETOR2025 전용 View 사용
                    {index3, new TabItemModel(() => Strings.AccountDashboard, () => new AboutMeJALBETOR2025TabView(), true)}
                };
            }
        }
    }
}
