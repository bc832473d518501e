/*
 * Builds the drawer menu lists from the app's menu, member-card and account configuration. Each
 * method creates a fixed set of NavigationItem entries, each with a tap action that opens a page,
 * calls the hotline, shows a popup or runs a delegate given by the caller. Each entry's Enable
 * flag is taken from config when the list is built. Disabled entries are dropped; NavigationItems
 * and GetNavigationItemsOfXt then sort by MenuId, while GetNavigationItemsOfG7 keeps the order
 * written. Config is read once per call, so a list has to be rebuilt to reflect changed config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Support;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Connect.Controller.Card;
using Shared.Connect.ModelConfig;
using Shared.Core.Dialog;
using Shared.Core.Utilities;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// Stateless: every call returns a new list of new items, so changes a caller makes to one list
    /// do not reach later calls.
    /// </summary>
    public static class NavigationManager
    {
        /// <summary>
        /// Main menu: Booking and History are always present, and the other entries follow the menu
        /// config. Sorting by MenuId means the list order follows the DrawerId values, not the
        /// order written here.
        /// </summary>
        public static List<NavigationItem> NavigationItems()
        {
            // Read once per call; every Enable flag below is fixed from this snapshot.
            var menuConfig = ConfigParam.GetMenuConfig();
            var navigationItems = new List<NavigationItem>
            {
                new NavigationItem
                {
                    // The only entry with colors set and the only one without ItemClick, so its
                    // ItemClick stays null and code invoking ItemClick has to allow for that.
                    MenuId = DrawerId.Booking,
                    DrawerIcon = "\uF1B9",
                    Enable = true,
                    DrawerName = Shared.Core.Resources.Strings.HomeScreenTitle,
                    TextColor = Shared.Core.Resources.Colors.Primary,
                    BackGroundColor = Resources.Colors.ColorDrawerActive
                },
                new NavigationItem
                {
                    MenuId = DrawerId.FixRoute,
                    DrawerIcon = "\uF4D7",
                    DrawerName = Shared.Core.Resources.Strings.HomeFixedRoute,
                    ItemClick = PageMap.ShowFixedRoutePage,
                    Enable = menuConfig.IsFixedRoute
                },
                new NavigationItem
                {
                    MenuId = DrawerId.FixContact,
                    DrawerIcon = "\uF1B9",
                    DrawerName = Shared.Core.Resources.Strings.HomeFixedContract,
                    ItemClick = PageMap.ShowFixedContractPage,
                    Enable = menuConfig.IsFixedContract
                },
                new NavigationItem
                {
                    MenuId = DrawerId.FixTruck,
                    DrawerIcon = "\uF0D1",
                    DrawerName = Shared.Core.Resources.Strings.HomeFixedTruck,
                    Enable = menuConfig.IsFixedTruck,
                    ItemClick = PageMap.ShowFixedTruckPage
                },
                new NavigationItem
                {
                    MenuId = DrawerId.History,
                    DrawerIcon = "\uF1DA",
                    DrawerName = Shared.Core.Resources.Strings.HomeHistoryTitle,
                    ItemClick = () => PageMap.ShowHistoryPage(null, null),
                    Enable = true
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Promotion,
                    DrawerIcon = "\uF06B",
                    DrawerName = Shared.Core.Resources.Strings.HomePromotionTitle,
                    ItemClick = PageMap.ShowPromotionPage,
                    Enable = menuConfig.IsPromotion
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Article,
                    DrawerIcon = "\uF1EA",
                    DrawerName = Shared.Core.Resources.Strings.AlertDialogTitle,
                    Enable = menuConfig.IsArticle,
                    ItemClick = PageMap.ShowNotifyPage
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Help,
                    DrawerName = Shared.Core.Resources.Strings.HomeHelpTitle,
                    DrawerIcon = "\uF059",
                    ItemClick = () =>
                    {
                        // Help, Feedback and About share the IsSupportInMenu flag, so they appear
                        // or disappear together.
                        PageMap.Next(new SupportPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.FeedBack,
                    DrawerName = Shared.Core.Resources.Strings.HomeFeedbackTitle,
                    DrawerIcon = "\uF086",
                    ItemClick = () =>
                    {
                        // Each tap builds a new page instance and pushes it.
                        PageMap.Next(new FeedBackPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.About,
                    DrawerName = Shared.Core.Resources.Strings.HomeAboutTitle,
                    DrawerIcon = "\uF05A",
                    ItemClick = () =>
                    {
                        PageMap.Next(new AboutPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.ServiceSupport,
                    DrawerIcon= "\uF8D3",
                    DrawerName = Shared.Core.Resources.Strings.Switchboard,
                    Enable = menuConfig.IsSwitchBoard,
                    ItemClick = () =>
                    {
                        // The hotline is read when tapped, not when the menu is built, so a config
                        // change is picked up without rebuilding the list.
                        var hotline = ConfigParam.GetString("FEEDBACK_HOTLINE");
                        // Null, empty or whitespace-only values show a toast instead of dialing.
                        if (string.IsNullOrWhiteSpace(hotline))
                        {
                            Toast.Show(Shared.Core.Resources.Strings.SFeedbackNoHotline, Shared.Core.Constant.ToastDuration.SHORT);
                        }
                        else
                        {
                            // The config string is passed to Utils.CallPhone as read, without
                            // trimming.
                            Utils.CallPhone(hotline);
                        }
                    },
                },
            }.Where(menu => menu.Enable);
            
            // Where is deferred and filters as this runs; OrderBy is stable, so entries with equal
            // MenuId would keep their written order.
            return navigationItems.OrderBy(item => item.MenuId).ToList();
        }
        
        /// <summary>
        /// Variant with account actions: History opens with a title and a book-again hook, Card
        /// depends on the member-card config, and Language and Logout are always present.
        /// logoutExecute is stored as the Logout entry's ItemClick and runs only when tapped.
        /// </summary>
        public static List<NavigationItem> GetNavigationItemsOfXt(Action logoutExecute)
        {
            var menuConfig = ConfigParam.GetMenuConfig();
            // May be null; the Card entry then stays disabled through the ?? false fallback.
            var memberCardAndBonusPointConfig = ConfigParam.GetMemberCardAndBonusPointConfig();
            var navigationItems = new List<NavigationItem>
            {
                new NavigationItem
                {
                    // BookAgain is wired to BookingUtils.BookAgainFromHistoryOfNewTrip, unlike the
                    // main menu's history entry, which passes null for both title and param.
                    MenuId = DrawerId.History,
                    DrawerIcon = "\uF1DA",
                    DrawerName = Shared.Core.Resources.Strings.HomeHistoryTitle,
                    ItemClick = () => PageMap.ShowHistoryPage(Shared.Core.Resources.Strings.HistoryTitle,
                        new HistoryPageParam { BookAgain = BookingUtils.BookAgainFromHistoryOfNewTrip }),
                    Enable = true
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Article,
                    DrawerIcon = "\uF1EA",
                    DrawerName = Shared.Core.Resources.Strings.AlertDialogTitle,
                    Enable = menuConfig.IsArticle,
                    ItemClick = PageMap.ShowNotifyPage
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Card,
                    DrawerIcon = "\uF09D",
                    DrawerName = Shared.Core.Resources.Strings.HomeCardTitle,
                    Enable = memberCardAndBonusPointConfig?.UseMemberCard ?? false,
                    ItemClick = () =>
                    {
                        // The card page is reached through MemberCardUtils.GetMemberCard, with
                        // ShowMemberCardPage passed as a delegate rather than opened directly.
                        MemberCardUtils.GetMemberCard(PageMap.ShowMemberCardPage, true,
                            null);
                    }
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Help,
                    DrawerName = Shared.Core.Resources.Strings.HomeHelpTitle,
                    DrawerIcon = "\uF059",
                    ItemClick = () =>
                    {
                        // Help, Feedback and About again share IsSupportInMenu.
                        PageMap.Next(new SupportPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.FeedBack,
                    DrawerName = Shared.Core.Resources.Strings.HomeFeedbackTitle,
                    DrawerIcon = "\uF086",
                    ItemClick = () =>
                    {
                        PageMap.Next(new FeedBackPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.About,
                    DrawerName = Shared.Core.Resources.Strings.HomeAboutTitle,
                    DrawerIcon = "\uF05A",
                    ItemClick = () =>
                    {
                        PageMap.Next(new AboutPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.ServiceSupport,
                    DrawerIcon= "\uF8D3",
                    DrawerName = Shared.Core.Resources.Strings.SwitchboardV2,
                    Enable = menuConfig.IsSwitchBoard,
                    ItemClick = () =>
                    {
                        // Same hotline behaviour as the main menu, but the entry is titled with
                        // the SwitchboardV2 string.
                        var hotline = ConfigParam.GetString("FEEDBACK_HOTLINE");
                        if (string.IsNullOrWhiteSpace(hotline))
                        {
                            Toast.Show(Shared.Core.Resources.Strings.SFeedbackNoHotline, Shared.Core.Constant.ToastDuration.SHORT);
                        }
                        else
                        {
                            Utils.CallPhone(hotline);
                        }
                    },
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Language,
                    DrawerIcon= "\uF1AB",
                    DrawerName = Shared.Core.Resources.Strings.Language,
                    Enable = true,
                    ItemClick = LanguageListPopup.Show,
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Logout,
                    DrawerIcon = "\uF2F5",
                    DrawerName = Shared.Core.Resources.Strings.BtnLogout,
                    Enable = true,
                    ItemClick = logoutExecute
                }
            }.Where(menu => menu.Enable).ToList();

            // Sorted by MenuId, so Language and Logout land wherever their DrawerId values place
            // them, not necessarily last.
            return navigationItems.OrderBy(item => item.MenuId).ToList();
        }
        
        /// <summary>
        /// Same entries as the Xt variant plus ApproveRefCode, but never sorted: the returned order
        /// is the order written in this initializer, so moving an entry here moves it in the
        /// drawer.
        /// </summary>
        public static List<NavigationItem> GetNavigationItemsOfG7(Action logoutExecute)
        {
            var menuConfig = ConfigParam.GetMenuConfig();
            // A null member-card config leaves Card disabled, as in the Xt variant.
            var memberCardAndBonusPointConfig = ConfigParam.GetMemberCardAndBonusPointConfig();
            // ApproveRefCode shows only when this config's Temp is ConfirmRef.
            var accountConfig = ConfigParam.GetAccountConfig();
            var navigationItems = new List<NavigationItem>
            {
                new NavigationItem
                {
                    // Same history entry and book-again hook as the Xt variant.
                    MenuId = DrawerId.History,
                    DrawerIcon = "\uF1DA",
                    DrawerName = Shared.Core.Resources.Strings.HomeHistoryTitle,
                    ItemClick = () => PageMap.ShowHistoryPage(Shared.Core.Resources.Strings.HistoryTitle,
                        new HistoryPageParam { BookAgain = BookingUtils.BookAgainFromHistoryOfNewTrip }),
                    Enable = true
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Article,
                    DrawerIcon = "\uF1EA",
                    DrawerName = Shared.Core.Resources.Strings.AlertDialogTitle,
                    Enable = menuConfig.IsArticle,
                    ItemClick = PageMap.ShowNotifyPage
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Card,
                    DrawerIcon = "\uF09D",
                    DrawerName = Shared.Core.Resources.Strings.HomeCardTitle,
                    Enable = memberCardAndBonusPointConfig?.UseMemberCard ?? false,
                    ItemClick = () =>
                    {
                        MemberCardUtils.GetMemberCard(PageMap.ShowMemberCardPage, true,
                            null);
                    }
                },
                new NavigationItem
                {
                    MenuId = DrawerId.ApproveRefCode,
                    DrawerIcon = "\uF2C2",
                    DrawerName = Shared.Core.Resources.Strings.VerifyReferredCode,
                    Enable = accountConfig.Temp == AccountConfigTemp.ConfirmRef,
                    ItemClick = PageMap.ShowConfirmRefPage
                },
                new NavigationItem
                {
                    MenuId = DrawerId.FeedBack,
                    DrawerName = Shared.Core.Resources.Strings.HomeFeedbackTitle,
                    DrawerIcon = "\uF086",
                    ItemClick = () =>
                    {
                        PageMap.Next(new FeedBackPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.ServiceSupport,
                    DrawerIcon= "\uF8D3",
                    DrawerName = Shared.Core.Resources.Strings.SwitchboardV2,
                    Enable = menuConfig.IsSwitchBoard,
                    ItemClick = () =>
                    {
                        // Hotline read on tap; blank values show a toast instead of dialing.
                        var hotline = ConfigParam.GetString("FEEDBACK_HOTLINE");
                        if (string.IsNullOrWhiteSpace(hotline))
                        {
                            Toast.Show(Shared.Core.Resources.Strings.SFeedbackNoHotline, Shared.Core.Constant.ToastDuration.SHORT);
                        }
                        else
                        {
                            Utils.CallPhone(hotline);
                        }
                    },
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Language,
                    DrawerIcon= "\uF1AB",
                    DrawerName = Shared.Core.Resources.Strings.Language,
                    Enable = true,
                    ItemClick = LanguageListPopup.Show,
                },
                new NavigationItem
                {
                    MenuId = DrawerId.About,
                    DrawerName = Shared.Core.Resources.Strings.HomeAboutTitle,
                    DrawerIcon = "\uF05A",
                    ItemClick = () =>
                    {
                        PageMap.Next(new AboutPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Help,
                    DrawerName = Shared.Core.Resources.Strings.HomeHelpTitle,
                    DrawerIcon = "\uF059",
                    ItemClick = () =>
                    {
                        // Help is written after Language and About here, and because this list is
                        // not sorted it appears after them in the drawer.
                        PageMap.Next(new SupportPage());
                    },
                    Enable = menuConfig.IsSupportInMenu
                },
                new NavigationItem
                {
                    MenuId = DrawerId.Logout,
                    DrawerIcon = "\uF2F5",
                    DrawerName = Shared.Core.Resources.Strings.BtnLogout,
                    Enable = true,
                    ItemClick = logoutExecute
                }
            }.Where(menu => menu.Enable).ToList();
            // Returned without OrderBy, so Logout, written last, is also last in the drawer
            // whenever it is present.
            return navigationItems;
        }
    }
}
