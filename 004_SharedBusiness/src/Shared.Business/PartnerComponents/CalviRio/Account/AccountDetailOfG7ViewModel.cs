/*
 * Backs an account screen that shows a navigation menu list, the user's display name, the profile
 * image and the app version. The constructor sets the version text, makes the name tappable to
 * open the account edit page, and builds the menu with LogoutExecute as its logout action.
 * OnCreateView and OnAppearView both reload the name and image from SessionStore.User, so edits
 * made elsewhere show when the screen reappears. Tapping a menu item runs that item's own action.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.PartnerComponents.CalviRio.Account
{
    public class AccountDetailOfG7ViewModel : ListViewViewModel<NavigationItem>
    {
        private ImageSource _imageUrl;
        public ImageSource ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }
        public LabelViewModel FullName { get; set; }

        private string _versionApp;

        public string VersionApp
        {
            get => _versionApp;
            set => SetProperty(ref _versionApp, value);
        }

        public AccountDetailOfG7ViewModel()
        {
            VersionApp = Strings.AboutVersion.Formats(AppInfo.VersionString);
            FullName = new LabelViewModel(() =>
            {
                PageMap.NavigationNextPage.ShowAccountEditPage();
            }, 500L);

            UpdateMenu();
        }

        private void UpdateFullName()
        {
            var user = SessionStore.User;
            // Assumes SessionStore.User is set by the time the view is created.
            FullName.Text = UiUtils.GetFullName(user.Name, user.Phone, user.Gender);
        }

        public override void ItemTappedExecute(NavigationItem t)
        {
            // An item with no ItemClick does nothing when tapped.
            t.ItemClick?.Invoke();
        }

        private void UpdateMenu()
        {
            // Clear the current menu and add new one
            DataSet = NavigationManager.GetNavigationItemsOfG7(LogoutExecute).ToObservableCollection();
        }

        public override void OnCreateView()
        {
            UpdateFullName();

            // The image arrives through the callback, and SetProperty on ImageUrl notifies the
            // view; IcUserMenu is passed as the third argument.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => { ImageUrl = imageSource; }
                , Core.Resources.Images.IcUserMenu);
        }

        public override void OnAppearView()
        {
            // Reappearing reruns the same refresh.
            OnCreateView();
        }

        /// <summary>
        /// Handed to the menu items as their logout action.
        /// </summary>
        private static async void LogoutExecute()
        {
            UiUtils.LogoutExecute();
        }
    }
}
