/*
 * Drives the GalteTix dashboard's tabbed view. A fixed table maps tab keys to header titles and
 * view factories, and OnSelectionChanged uses that table whenever a tab is picked. A tab's content
 * is built the first time the tab is selected, replacing a null or wait-indicator placeholder. Its
 * binding context must implement ITabItem; it is told to reload after that first build and to
 * update on later visits. Two overrides supply the icon colours for active and inactive tabs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Form;
using Shared.Connect;
using Xamarin.Forms;
using Shared.Core.Log;
using Shared.Core.Interface;
using Shared.Core.Widget;
using Shared.Business.PartnerComponents.GalteTix.Wallet;
using Shared.Business.PartnerComponents.GalteTix.Notify;
using Shared.Business.PartnerComponents.GalteTix.AboutMe;
using Shared.Core.Extender;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public class DashboardTabManagerSfTabView : DashboardTabManager
    {
        public ObservableCollection<DashboardTabManagerGalteTixModel> TabItems { get; set; }
        /// <summary>
        /// Expression-bodied, so every read builds a new dictionary; OnSelectionChanged keeps one
        /// copy in MenuConfig. The keys are 0, 1, 2, 4 and 5 with no 3, so they cannot serve as
        /// positions.
        /// </summary>
        public static Dictionary<int, TabItemModel> MenuConfigDic => new Dictionary<int, TabItemModel>
        {
            { 0, new TabItemModel(() => Strings.HomeDashboard, () => new DashboardTabViewGalteTix(),false)},
            { 1, new TabItemModel(() => Strings.ActivityDashboard, () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(true), true) },
            { 4, new TabItemModel(() => Strings.WalletDashboard, () => new WalletTabView(), true) },
            { 2, new TabItemModel(() => Strings.NotifyDashboard, () => new NotifyTabViewGalteTix(false), true) },
            { 5, new TabItemModel(() => Strings.AccountDashboard, () => new AboutMeTabView(), true) },
        };

        protected override Color GetMenuIconActiveColor()
        {
            return Colors.GalteTixOrange;
        }
        
        protected override Color GetMenuIconInactiveColor()
        {
            return Color.White;
        }

        public override void OnSelectionChanged(int index = 0)
        {
            try 
            {
                var newTabItem = TabItems[index];
                UpdateMenu(newTabItem.HeaderContent);
                // The config is found by the key of _activeSfTabItem, read after UpdateMenu, not
                // by index; a key absent from the table gives null and leads to the throw below.
                var tabDataConfig = (MenuConfig ?? (MenuConfig = MenuConfigDic)).TryGet(_activeSfTabItem.Key);
                if (tabDataConfig == null)
                {
                    throw new ArgumentException("OnSelectionChanged Menu chưa được định nghĩa");
                }

                var sfTabItem = SfTabView.Items[index];

                // A placeholder counts as not yet built, so each tab's view factory runs once and
                // later selections reuse the built content.
                var isInitView = sfTabItem.Content == null || sfTabItem.Content is WaitIndicator || sfTabItem.Content is WaitIndicatorHeader;
                if (isInitView)
                { 
                    sfTabItem.Content = tabDataConfig.MainGrid();
                }        
                
                TabItemViewModel = ((BindableObject)sfTabItem.Content).BindingContext.CastObject<ITabItem>();
                if (isInitView)
                {
                    TabItemViewModel.OnTabReload();
                }
                else
                {
                    TabItemViewModel.OnTabUpdate();
                }
            }
            catch(Exception ex)
            {
                // Any failure, such as an index outside TabItems or a binding context that is not
                // an ITabItem, is only logged at debug level and the selection change stops there.
                Logger.Debug("OnSelectionChanged", ex);
            }
        }
    }

    public class DashboardTabManagerGalteTixModel
    {
        public TabItemHeaderContent HeaderContent { get; set; }
        public Layout<View> Content { get; set; }
    }
}
