/*
 * Holds the bindable state of the home screen's header bar and navigation drawer: title, menu
 * glyph, icon and image visibility, swipe enablement, and the commands the view binds to. The
 * Set*Header methods switch the header between menu, back, close and hidden modes. NavigationType,
 * set by those methods, decides whether MenuCommand toggles the drawer or calls OnBackPressed. The
 * drawer is captured through DrawerToggleCommand, so until that command has run,
 * OnMenuItemSelected, CloseMenu and TapBackButtonPressed find no drawer and skip toggling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;

namespace Shared.Business.Components.Home.Main
{
    public class HeaderHomeViewModel : BindableBase
    {
        private string _title;

        private string _iconNameMenu;

        /// <summary>
        /// Both start true, so the header shows the icon and the image until a Set*Header call
        /// changes them.
        /// </summary>
        private bool _isVisibleIcon = true;
        private bool _isVisibleImage = true;

        /// <summary>
        /// Stored by OnToggleDrawer only while it is still null, so the first drawer passed in
        /// stays for this object's lifetime.
        /// </summary>
        private SfNavigationDrawer _sfNavigationDrawer;

        private bool _enableSwipeGesture;

        private LanguageViewModel _language;
        
        public string Title
        {
            get => this._title;
            set => this.SetProperty(ref this._title, value);
        }

        public string IconNameMenu
        {
            get => this._iconNameMenu;
            set => this.SetProperty(ref this._iconNameMenu, value);
        }

        public bool IsVisibleIcon
        {
            get => this._isVisibleIcon;
            set => this.SetProperty(ref this._isVisibleIcon, value);
        }

        public bool IsVisibleImage
        {
            get => this._isVisibleImage;
            set => this.SetProperty(ref this._isVisibleImage, value);
        }

        public bool EnableSwipeGesture
        {
            get => this._enableSwipeGesture;
            set => this.SetProperty(ref this._enableSwipeGesture, value);
        }

        /// <summary>
        /// A plain property with no change notification, read by ToggleDrawer; it keeps the enum's
        /// default value until a Set*Header call other than SetHideHeader assigns it.
        /// </summary>
        public NavigationType NavigationType { get; set; }

        public DelegateCommand<SfNavigationDrawer> MenuCommand { get; set; }

        public DelegateCommand<object> MenuItemTapCommand { get; set; }

        public DelegateCommand<object> DrawerToggleCommand { get; set; }

        public List<NavigationItem> DrawerMenus { get; set; }

        public DelegateCommand AccountInfoTapCommand { get; set; }

        /// <summary>
        /// MenuCommand calls this in Back or Close mode; if it is null, tapping the header icon in
        /// those modes does nothing.
        /// </summary>
        public Action OnBackPressed { get; set; }

        public LanguageViewModel Language
        {
            get => this._language;
            set => this.SetProperty(ref this._language, value);
        }
        
        public HeaderHomeViewModel()
        {
            this.MenuItemTapCommand = new DelegateCommand<object>(this.OnMenuItemSelected, 500);

            this.MenuCommand = new DelegateCommand<SfNavigationDrawer>(this.ToggleDrawer, 500);

            this.DrawerToggleCommand = new DelegateCommand<object>(this.OnToggleDrawer, 500);

            this.AccountInfoTapCommand = new DelegateCommand(AccountInfoTapExecute, 500);
            
            // The dashboard theme starts with the same glyph SetBackHeader uses, and other themes
            // with the one SetMenuHeader uses; NavigationType is not set here.
            this.IconNameMenu = AppThemeConfigUtils.IsDashboard ? "\uf060" : "\uf0c9";

            // The callback closes an open drawer before showing the language popup, so the popup
            // does not appear behind the menu.
            Language = new LanguageViewModel(LanguageManager.Active, () =>
            {
                CloseMenu();
                LanguageListPopup.Show();
            });
        }

        /// <summary>
        /// The menu config's support flag picks the page: the account detail page when it is set,
        /// the account page otherwise.
        /// </summary>
        private static void AccountInfoTapExecute()
        {
            if (ConfigParam.GetMenuConfig().IsSupportInMenu)
            {
                PageMap.NavigationNextPage.ShowAccountDetailPage();
            }
            else
            {
                PageMap.NavigationNextPage.ShowAccountPage();
            }
        }

        /// <summary>
        /// Back and close modes turn off swipe so the drawer cannot be dragged open, and show the
        /// icon instead of the image.
        /// </summary>
        public void SetBackHeader()
        {
            this.IconNameMenu = "\uf060";
            this.NavigationType = NavigationType.Back;
            this.EnableSwipeGesture = false;
            this.IsVisibleIcon = true;
            this.IsVisibleImage = false;
        }
        public void SetCloseHeader()
        {
            this.IconNameMenu = "\uf00d";
            this.NavigationType = NavigationType.Close;
            this.EnableSwipeGesture = false;
            this.IsVisibleIcon = true;
            this.IsVisibleImage = false;
        }

        /// <summary>
        /// IconNameMenu and NavigationType are left unchanged, so MenuCommand still acts on the
        /// previous mode if it fires.
        /// </summary>
        public void SetHideHeader()
        {
            this.EnableSwipeGesture = false;
            this.IsVisibleIcon = false;
            this.IsVisibleImage = false;
        }

        public void SetMenuHeader()
        {
            this.IconNameMenu = "\uf0c9";
            this.NavigationType = NavigationType.Menu;
            this.EnableSwipeGesture = true;
            // Exactly one of image and icon is visible, chosen by a constant: with
            // IsImageNavigationDrawer true the image shows and the icon hides.
            this.IsVisibleImage = Resources.Constants.IsImageNavigationDrawer;
            this.IsVisibleIcon = !this.IsVisibleImage;
        }

        private void OnMenuItemSelected(object o)
        {
            // Null args, or item data that is not a NavigationItem, are ignored.
            var args = (ItemTappedEventArgs)o;
            if (!(args?.ItemData is NavigationItem navigationItem))
            {
                return;
            }

            // Toggles the captured drawer before running the item's action, and skips the toggle
            // when no drawer has been captured yet.
            _sfNavigationDrawer?.ToggleDrawer();
            navigationItem.ItemClick?.Invoke();
        }

        /// <summary>
        /// Uses the drawer passed as the command parameter, not the captured field; NavigationType
        /// values other than Menu, Back and Close do nothing.
        /// </summary>
        private void ToggleDrawer(SfNavigationDrawer navigationDrawer)
        {
            if (this.NavigationType is NavigationType.Menu)
            {
                navigationDrawer?.ToggleDrawer();
            }
            else if (this.NavigationType is NavigationType.Back or NavigationType.Close)
            {
                this.OnBackPressed?.Invoke();
            }
        }

        private void OnToggleDrawer(object obj)
        {
            if (this._sfNavigationDrawer == null)
            {
                this._sfNavigationDrawer = (SfNavigationDrawer)obj;
            }
        }

        public void CloseMenu()
        {
            var drawer = this._sfNavigationDrawer;
            // Toggles only when the drawer is open, so it never opens a closed one; it does
            // nothing when no drawer has been captured.
            if (drawer is {IsOpen: true})
            {
                this._sfNavigationDrawer?.ToggleDrawer();
            }
        }

        /// <summary>
        /// Nếu Menu Visible thì xử lý sự kiện Tap back
        /// </summary>
        public bool TapBackButtonPressed()
        {
            // Returns true only when it closed an open drawer, so the caller can treat the back
            // press as handled; false lets the caller process back normally.
            var drawer = this._sfNavigationDrawer;
            if (drawer == null || !drawer.IsOpen)
            {
                return false;
            }

            this._sfNavigationDrawer.ToggleDrawer();
            return true;
        }
    }
}
