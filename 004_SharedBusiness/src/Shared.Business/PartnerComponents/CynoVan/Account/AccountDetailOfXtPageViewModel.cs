/*
 * View model for an account details page. The constructor builds the navigation menu once, and
 * each time the view is created or reappears it refreshes the displayed name and profile image
 * from the session user. Tapping a menu item runs that item's own callback, and the menu's logout
 * entry runs the static LogoutExecute.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System.Diagnostics.CodeAnalysis;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CynoVan.Account
{
    public class
        AccountDetailOfXtPageViewModel : ListViewViewModel<NavigationItem>
    {
        #region 1. Implement Fields (or Variables)

        private ImageSource _imageUrl;

        #endregion

        #region 2. Constructors

        public AccountDetailOfXtPageViewModel()
        {
            // Tapping the name label opens the account edit page. FullName is created here because
            // UpdateFullName later sets its Text.
            FullName = new LabelViewModel(() => PageMap.NavigationNextPage.ShowAccountEditPage(), 500);

            UpdateMenu();
        }

        #endregion

        #region 3. Implement Properties

        public ImageSource ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public LabelViewModel FullName { get; set; }

        #endregion

        #region 4. Implement Methods

        private void UpdateFullName()
        {
            User user = SessionStore.User;
            // The session user is read on every call, so the name shows any edits made on the edit
            // page.
            FullName.Text = UiUtils.GetFullName(user.Name, user.Phone, user.Gender);
        }

        public override void ItemTappedExecute(NavigationItem t)
        {
            // A tapped item with no ItemClick does nothing.
            t.ItemClick?.Invoke();
        }

        private void UpdateMenu()
        {
            // LogoutExecute is passed to the menu builder as the handler for the logout entry.
            DataSet = NavigationManager.GetNavigationItemsOfXt(LogoutExecute).ToObservableCollection();
        }

        public override void OnCreateView()
        {
            UpdateFullName();
            // The image is delivered through the callback, which assigns ImageUrl, rather than
            // returned.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64,
                imageSource => { ImageUrl = imageSource; }, Images.IcUserMenu);
        }

        public override void OnAppearView()
        {
            // Each reappearance repeats the full refresh, so the name and picture follow
            // SessionStore.User.
            OnCreateView();
        }

        public override bool IsDeveloper()
        {
            return false;
        }

        static async void LogoutExecute()
        {
            UiUtils.LogoutExecute();
        }


        #endregion
    }
}
