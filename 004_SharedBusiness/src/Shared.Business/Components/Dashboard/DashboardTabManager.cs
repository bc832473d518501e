/*
 * Drives the dashboard's SfTabView. It restyles the selected tab header, builds tab content the
 * first time a tab is opened and passes appear and disappear events to the active tab's view
 * model. Tab content factories come from MenuConfig, keyed by the header's Key, and DefaultMenu
 * fills in when MenuConfig is null. Other code can switch tabs through MessagingCenter. SfTabView
 * must be assigned before OnSelectionChanged, SelectedIndex or NextTab run.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardTabManager : IDashboardTabManager, IOnAppearView, IOnDisappearView
    {
        /// <summary>
        /// Each read builds a new dictionary, and its lambdas create views only when invoked, so no
        /// tab view exists until it is selected.
        /// </summary>
        private Dictionary<int, TabItemModel> DefaultMenu => new Dictionary<int, TabItemModel>
        {
            {
                (int) EnumMenuTabs.Dashboard, new TabItemModel(() => Strings.HomeDashboard,
                    () => new DashboardTabView(), false)
            },
            {
                (int) EnumMenuTabs.ActivityView, new TabItemModel(() => Strings.ActivityDashboard,
                    () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(true), true)
            },
            {
                (int) EnumMenuTabs.NotifyView, new TabItemModel(() => Strings.NotifyDashboard,
                    () => new Notify.NotifyTabView(true), true)
            },
            {
                (int) EnumMenuTabs.PromotionView, new TabItemModel(() => Strings.HomePromotionTitle,
                    () => new Promotion.PromotionInfoTabView(true), true)
            }
        };

        public Dictionary<int, TabItemModel> MenuConfig { get; set; }
        public SfTabView SfTabView { get; set; }

        /// <summary>
        /// Null until the first selection, so the inactive restyle is skipped on the first call.
        /// </summary>
        protected TabItemHeaderContent _activeSfTabItem;

        protected ITabItem TabItemViewModel { get; set; }

        public DashboardTabManager()
        {
            MessagingCenter.Unsubscribe<DashboardTabManager>(this, "DashboardTabManager");
            // A DashboardTabParam sent under this message name selects the tab at its MenuPosition
            // through NextTab.
            MessagingCenter.Subscribe<DashboardTabParam>(this, "DashboardTabManager", (param) => NextTab(param.MenuPosition));
        }

        /// <summary>
        /// The order matters: if the new item were stored first, the inactive restyle would hit the
        /// new item instead of the old one.
        /// </summary>
        protected void UpdateMenu(TabItemHeaderContent item)
        {
            UpdateInActiveMenu();
            UpdateActiveMenu(item);
        }

        private void UpdateActiveMenu(TabItemHeaderContent item)
        {
            _activeSfTabItem = item;
            _activeSfTabItem.TextColor = GetMenuIconActiveColor();
            // The icon uses the same color as the header text.
            _activeSfTabItem.IconColor = _activeSfTabItem.TextColor;
            _activeSfTabItem.IconFontFamily = GetMenuIconActiveFontFamily();
        }

        protected virtual Color GetMenuIconActiveColor()
        {
            return Colors.MenuIconActive;
        }

        protected virtual Color GetMenuIconInactiveColor()
        {
            return Colors.MenuIconInactive;
        }

        protected virtual string GetMenuIconInactiveFontFamily()
        {
            return FontFamilyCore.FontAwesome5ProLight;
        }
        protected virtual string GetMenuIconActiveFontFamily()
        {
            return FontFamilyCore.FontAwesome5Solid;
        }

        public void UpdateInActiveMenu()
        {
            if (_activeSfTabItem == null)
                return;

            _activeSfTabItem.TextColor = GetMenuIconInactiveColor();
            _activeSfTabItem.IconColor = _activeSfTabItem.TextColor;
            _activeSfTabItem.IconFontFamily = GetMenuIconInactiveFontFamily();
        }

        public virtual void OnSelectionChanged(int index = 0)
        {
            try
            {
                // An index out of range throws here, and the catch below logs it.
                var item = SfTabView.Items[index];
                UpdateMenu(item.HeaderContent.CastObject<TabItemHeaderContent>());


                // The config is filled lazily on the first selection if no caller has set it.
                MenuConfig ??= DefaultMenu;

                var menu = MenuConfig.TryGet(_activeSfTabItem.Key);
                // A header Key missing from the config ends the call here after the header has
                // already been restyled.
                if (menu == null)
                    throw new ArgumentException("OnSelectionChanged Menu chưa được định nghĩa");

                // For example, opening tab 1 for the first time finds null or a wait placeholder,
                // builds the grid and calls OnTabReload. Returning to it later finds real content
                // and calls OnTabUpdate.
                bool loadContent = item.Content == null || item.Content is WaitIndicator || item.Content is WaitIndicatorHeader;

                if (loadContent)
                {
                    item.Content = menu.MainGrid.Invoke();
                }
                    
                // The content's BindingContext must cast to ITabItem, which is also what the
                // appear and disappear hooks use.
                TabItemViewModel = item.Content.BindingContext.CastObject<ITabItem>();
                
                if (loadContent) 
                    TabItemViewModel.OnTabReload();
                else
                    TabItemViewModel.OnTabUpdate();
            }
            catch (Exception e)
            {
                // Every failure is swallowed after a debug log, so the tab stays selected with
                // whatever content it already had.
                Logger.Debug(nameof(OnSelectionChanged), e);
            }
        }
        
        public int SelectedIndex
        {
            get => SfTabView.SelectedIndex;
            set => SfTabView.SelectedIndex = value;
        }

        public void OnAppearView()
        {
            // Does nothing before the first successful selection, while TabItemViewModel is still
            // null.
            TabItemViewModel?.OnTabAppearView();
        }

        public void OnDisappearView()
        {
            TabItemViewModel?.OnTabDisappearView();
        }

        protected virtual void NextTab(int index)
        {
            // Virtual so a subclass can change how a requested position is applied.
            SfTabView.SelectedIndex = index;
        }
    }
    
    public class DashboardTabParam
    {
        public int MenuPosition { get; set; }
    }
}
