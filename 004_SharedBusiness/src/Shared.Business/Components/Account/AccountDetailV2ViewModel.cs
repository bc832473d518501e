/*
 * View model for an account detail screen. The constructor builds the property model and buttons
 * from the account-edit and developer configs. OnCreateView, which OnAppearView reruns, refreshes
 * user info, the profile image and the reference-code label from SessionStore.User. Commands
 * handle logout, opening the edit page, sharing the reference code and deleting the account; a
 * successful delete clears the local tables and restarts the app.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;
using Shared.Connect.Model;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Base;
using Xamarin.Essentials;

namespace Shared.Business.Components.Account
{
    public class AccountDetailV2ViewModel : BaseViewModel
    {
        private string _myReference;
        public string MyReference
        {
            get => _myReference;
            set => SetProperty(ref _myReference, value);
        }

        public DelegateCommand DoEditInfoCommand { get; set; }
        public DelegateCommand LabelTabCommand { get; set; }
        public ViewViewModel DeleteBtn { get; set; }
        public ViewViewModel LogoutBtn { get; set; }

        public AccountProperty Property { get; }

        public AccountDetailV2ViewModel()
        {
            AccountConfig config = ConfigParam.GetAccountEditConfig();
            // The reference-name entry is visible only when the config enables references and the
            // session user has a non-blank ReferUser.
            Property = new AccountProperty
            {
                PresenterReferenceName = new EntryViewModel
                {
                    IsVisible = config.IsReference && !string.IsNullOrWhiteSpace(SessionStore.User.ReferUser)
                }
            };
            Property.OnSetupEdit(config);

            LogoutBtn = new ViewViewModel(LogoutExecute);
            // The delete button is shown only when the developer config's IsUserNameReview accepts
            // the session user's phone.
            DeleteBtn = new ViewViewModel(DeleteExecute)
            {
                IsVisible = ConfigParam.GetDeveloperConfig().IsUserNameReview(SessionStore.User.Phone)
            };

            DoEditInfoCommand = new DelegateCommand(DoEditInfoExecute);
            LabelTabCommand = new DelegateCommand(LabelTabExecute);
        }

        public override void OnCreateView()
        {
            Property.UpdateUserInfo(SessionStore.User);
            // Images.IcUserMenu is passed as the fallback image, and the callback assigns whatever
            // image source the service produces.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64,
                imageSource => { Property.ImageUrl = imageSource; }, Images.IcUserMenu);
            
            // A blank MyRefId falls back to the phone number, so a user with an empty MyRefId sees
            // the default label, a colon, then their phone.
            var refCode = string.IsNullOrWhiteSpace(SessionStore.User.MyRefId) ? SessionStore.User.Phone : SessionStore.User.MyRefId;
            MyReference = Strings.UserRefcodeDefault + ": " + refCode;
        }

        /// <summary>
        /// Every reappearance redoes the full refresh, so changes made to SessionStore.User while
        /// away are picked up.
        /// </summary>
        public override void OnAppearView() => OnCreateView();

        #region COMMAND

        private void LogoutExecute() => Utilities.UiUtils.LogoutExecute();

        private async void DeleteExecute()
        {
            // Without a connection, no confirmation dialog is shown.
            if (!IsShowConnectedNetwork())
                return;

            PairDialog.Get().SetMessage(Strings.UserProfileManagerDeleteAlert).SetAcceptAction(
            async popup =>
            {
                // Both an error callback and a response with Status false end in the same failure
                // toast.
                await new RemoveAccountController().IsWaiting().OnSubscribe(new RemoveAccountRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password
                }).OnError((i, res) => { Toast.Show(Strings.UserDeleteProfileFail); }).OnComplete(response =>
                {
                    if (!response.Status)
                    {
                        Toast.Show(Strings.UserDeleteProfileFail);
                        return;
                    }

                    Toast.Show(Strings.UserDeleteProfileSucceed);
                    // Local tables are wiped only after the server confirms deletion. The restart
                    // then drops the session data.
                    UserDao.DeleteAll();
                    BookedHistoryDao.DeleteAll();
                    AddressHistoryDao.DeleteAll();
                    ScheduleOrderDao.DeleteAll();
                    OrderTripDao.DeleteAll();
                    Utilities.UiUtils.RestartApp();
                });
            }).ShowAsync();
        }

        private async void DoEditInfoExecute()
        {
            PageMap.NavigationNextPage.ShowAccountEditPage();
        }

        private async void LabelTabExecute()
        {
            var refCode = string.IsNullOrWhiteSpace(SessionStore.User.MyRefId) ? SessionStore.User.Phone : SessionStore.User.MyRefId;
            // Uses the same fallback as OnCreateView. Sharing is skipped only when both MyRefId
            // and the phone are blank.
            if (!string.IsNullOrWhiteSpace(refCode))
            {
                var request = new ShareTextRequest
                {
                    Text = refCode,
                    Title = Strings.SelectToolToProcess
                };
                await Share.RequestAsync(request);
            }

        }

        #endregion

        public override bool IsDeveloper() => false;
    }
}
