/*
 * Drives the JalbeTor dashboard tab bar by supplying its inactive icon colour and icon fonts,
 * mapping menu keys to pages and handling tab selection. On selection it updates the header and
 * finds the tab definition by the active item's key. It builds that tab's content lazily on first
 * visit, then reloads or updates the tab's view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class DashboardTabManagerJalbeTor : DashboardTabManager
    {
        public ObservableCollection<TabItemHeaderContent> TabItems { get; set; }

        /// <summary>
        /// Returns a fresh dictionary on every read. Its keys are 0, 1, 3 and 5, so they need not
        /// match positions in TabItems. Each lambda waits until it is called to fetch its text and
        /// build its view.
        /// </summary>
        public virtual Dictionary<int, TabItemModel> MenuConfigDic => new Dictionary<int, TabItemModel>()
        {
            {
                0,
                new TabItemModel(() => Strings.HomeDashboard, () => PageMap.NavigationNextPage.GetDashboardTabView(), false)
            },
            {
                1,
                new TabItemModel(() => Strings.ActivityDashboard,
                    () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(true), true)
            },
            {
                3,
                new TabItemModel(() => Strings.PromotionDashboard,
                    () => new PromotionInfoTabView(true), true)
            },
            {
                5,
                new TabItemModel(() => Strings.AccountDashboard,
                    () => new PartnerComponents.WeldeMex.AboutMe.AboutMeJALBETORTabView(), true)
            },
        };

        protected override Color GetMenuIconInactiveColor()
        {
            return Resources.Colors.JalbeTorMenuInActive;
        }

        protected override string GetMenuIconActiveFontFamily()
        {
            return FontFamilyCore.FontJalbeTorSolid;
        }

        protected override string GetMenuIconInactiveFontFamily()
        {
            return FontFamilyCore.FontJalbeTorLight;
        }

        public override void OnSelectionChanged(int index = 0)
        {
            try
            {
                TabItemHeaderContent selectedItem = TabItems[index];
                UpdateMenu(selectedItem);
                // Stores the configuration on the first selection, so later selections reuse one
                // dictionary instead of rebuilding it.
                MenuConfig ??= MenuConfigDic;
                var currentTab = MenuConfig.TryGet(_activeSfTabItem.Key);
                if (currentTab == null) throw new ArgumentException("OnSelectionChanged Menu chưa được định nghĩa");
                var sfTabItem = SfTabView.Items[index];
                // Null content or a wait indicator means the real view does not exist yet.
                // MainGrid then builds it and the view model gets OnTabReload, while an existing
                // view only gets OnTabUpdate.
                bool isNewInstance = sfTabItem.Content == null || sfTabItem.Content is WaitIndicator || sfTabItem.Content is WaitIndicatorHeader;
                if (isNewInstance)
                {
                    sfTabItem.Content = currentTab.MainGrid();
                }
                TabItemViewModel = sfTabItem.Content.BindingContext.CastObject<ITabItem>();
                if (isNewInstance)
                {
                    TabItemViewModel.OnTabReload();
                }
                else
                {
                    TabItemViewModel.OnTabUpdate();
                }
            }
            catch (Exception e)
            {
                // Any failure, such as an index outside TabItems or an undefined key, is only
                // logged, and callers see no exception.
                Logger.Debug(nameof(OnSelectionChanged), e);
            }
        }
    }
}
