/*
 * Backs a profile-edit screen. UpdateParam must run with a date picker before the form is used,
 * because it builds Property from the account-edit config and the session user and wires the
 * date-of-birth command. Saving validates the form, builds a User from the fields plus the session
 * phone and password, and passes it to RegisterProcess as an update. Avatar selection opens a
 * picker and then an image editor, whose callback keeps the path and bytes for the next save. The
 * dismiss button either deletes the account or just navigates back, depending on the developer
 * config.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Base;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    public class AccountEditViewModel : BaseViewModel
    {
        /// <summary>
        /// Set together with _base64Stream by the image editor callback. Both stay null until an
        /// image is picked, and after that every save attaches them.
        /// </summary>
        private string _locationImage;
        private byte[] _base64Stream;
        /// <summary>
        /// Set when the avatar picker sends the user to the app settings. OnAppearView or
        /// OnActivityResult then reopens the picker once and clears it.
        /// </summary>
        private bool _isCheckPermission;
        private AccountProperty _property;

        public DelegateCommand DoEditInfoCommand { get; set; }
        public IconTextViewModel DismissViewModel { get; set; }
        public DelegateCommand SelectAvatarImageCommand { get; set; }

        private SfDatePicker DateTimePicker { get; set; }

        public AccountProperty Property
        {
            get => _property;
            set => SetProperty(ref _property, value);
        }

        public AccountEditViewModel()
        {
            DoEditInfoCommand = new DelegateCommand(DoRegisterV5, 500L);

            DebugConfig deverConfig = ConfigParam.GetDeveloperConfig();
            // When the session phone passes IsUserNameReview, the dismiss button becomes a
            // delete-account action. Otherwise it only navigates back.
            if (deverConfig.IsUserNameReview(SessionStore.User.Phone))
                DismissViewModel = new IconTextViewModel(DeleteExecute)
                {
                    Text = Strings.UserProfileManagerDelete,
                    IconText = "\uF2ED"
                };
            else
                DismissViewModel = new IconTextViewModel(PageMap.Back)
                {
                    Text = Strings.BtnDismiss,
                    IconText = "\uF00D"
                };
            SelectAvatarImageCommand = new DelegateCommand(SelectAvatarImage, 500L);
        }

        public void UpdateParam(SfDatePicker datePicker)
        {
            AccountConfig accountConfig = ConfigParam.GetAccountEditConfig();

            DateTimePicker = datePicker;
            // A chosen date is accepted only if it compares strictly earlier than DateTime.Now.
            // Any other date shows a toast and is rejected.
            DateTimePicker.IsDateValid = (date) =>
            {
                DateTime time = DateTimePicker.GetDateTimeSelected(date);
                if (time.CompareTo(DateTime.Now) < 0)
                    return true;

                Toast.Show(Strings.DateOfBirthMustBeEarlier, ToastDuration.Less);
                return false;
            };

            Property = new AccountProperty();
            Property.OnSetupEdit(accountConfig);
            Property.UpdateUserInfo(SessionStore.User);

            // An existing referral code is shown but locked. The config check below can lock the
            // field on its own, and a locked field makes DoRegisterV5 send a null ReferCode.
            if (!string.IsNullOrWhiteSpace(SessionStore.User.ReferCode))
            {
                Property.PresenterReference.IsEnable = false;
                Property.PresenterReference.Text = SessionStore.User.ReferCode;
            }
            bool isRefEnable = accountConfig.IsRefEnable;
            Logger.Debug($"IsRefEnable === {isRefEnable}");
            if (!isRefEnable)
            {
                Property.PresenterReference.IsEnable = false;
            }

            Property.DateOfBirth.CommandExecute = () => { Property.ShowDatePicker(DateTimePicker); };

            // Property.ImageUrl is set inside the callback, so the avatar updates whenever the
            // conversion of the stored base64 image reports back. Images.IcUserMenu is passed as
            // the third argument.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource =>
            {
                Property.ImageUrl = imageSource;
            }, Images.IcUserMenu);
        }

        private async void DeleteExecute()
        {
            // Without a connection, no confirmation dialog is shown at all.
            if (!IsShowConnectedNetwork())
                return;
            PairDialog.Get()
                .SetMessage(Strings.UserProfileManagerDeleteAlert)
                .SetAcceptAction(async popup =>
                {
                    // The removal request reuses the stored phone and password. A transport error
                    // and a false Status both end with only a failure toast, and nothing local is
                    // touched.
                    await new RemoveAccountController().IsWaiting(true)
                        .OnSubscribe(new RemoveAccountRequest
                        {
                            PhoneNumber = SessionStore.User.Phone,
                            Password = SessionStore.User.Password
                        })
                        .OnError((i, res) =>
                        {
                            Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Less);
                        })
                        .OnComplete((response) =>
                        {
                            if (!response.Status)
                            {
                                Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Less);
                                return;
                            }

                            Toast.Show(Strings.UserDeleteProfileSucceed, ToastDuration.Less);
                            // The five local tables are cleared before the restart, so the
                            // restarted app finds no stored user or history.
                            UserDao.DeleteAll();
                            BookedHistoryDao.DeleteAll();
                            AddressHistoryDao.DeleteAll();
                            ScheduleOrderDao.DeleteAll();
                            OrderTripDao.DeleteAll();

                            UiUtils.RestartApp();
                        });
                })
                .ShowAsync();
        }

        private async void DoRegisterV5()
        {
            // The form is validated before the network check, so invalid input is reported even
            // when offline.
            if (!Property.IsValidateForm(null))
                return;

            if (!IsShowConnectedNetwork())
                return;

            // ReferCode is null when the field is locked and trimmed otherwise. Gender falls back
            // to Male when the combo box or its selection is null.
            User editedUser = new User
            {
                Phone = SessionStore.User.Phone,
                Name = Property.Name.Text,
                Email = Property.Email.Text,
                ReferCode = !Property.PresenterReference.IsEnable ? null : Property.PresenterReference.Text?.Trim(),
                Address = Property.Address.Text,
                DateOfBirth = Property.ConvertDateOfBirth(),
                Gender = Property.NameTypeComboBox?.SelectedItem?.Model ?? GenderType.Male,
                Password = SessionStore.User.Password
            };

            // Every reply code stores the returned user locally. Only the two success codes
            // navigate back. AlreadyHaveRefCode stays on the page after its dialog but still
            // broadcasts the user, and any other code just shows the message s.
            RegisterProcess.DoRegister(editedUser, async (response, s, user) =>
            {
                if (response.Code == RegisterCode.UpdateProfileSuccessfully ||
                    response.Code == RegisterCode.UpdateAndVerifyProfileSuccessfully)
                {
                    UpdateUserInDatabase(user);
                    Toast.Show(Strings.UserUpdateProfileSucceed, ToastDuration.Less);
                    MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                    PageMap.Back();
                }
                else if (response.Code == RegisterCode.AlreadyHaveRefCode)
                {
                    UpdateUserInDatabase(user);
                    await UnitDialog.Get()
                        .SetMessage(Strings.AccountAlreadyHaveRefId)
                        .Show();
                    MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                }
                else
                {
                    UpdateUserInDatabase(user);
                    await UnitDialog.Get()
                        .SetMessage(s)
                        .Show();
                }
            }, ActionCommandType.Update, false);
        }

        private void UpdateUserInDatabase(User user)
        {
            // The image is attached only when one was picked in this session. Otherwise the user
            // from the reply is stored without changing its image fields.
            if (_base64Stream != null)
            {
                user.ProfileImageLocal = _locationImage;
                user.ProfileImageBase64 = Convert.ToBase64String(_base64Stream);
            }

            RegisterProcess.UpdateUserInDatabase(user, ActionCommandType.Update);
        }

        private async void SelectAvatarImage()
        {
            // The callback runs when the picker needs the user to grant access in the app
            // settings. An empty path means nothing was chosen, so no editor opens.
            string path = await MultiMedia.OpenAvatar(() =>
            {
                _isCheckPermission = true;
                NativeHelperService.Current.OpenAppSetting("");
            });
            if (string.IsNullOrWhiteSpace(path))
                return;

            PageMap.ShowEditImagePage(new EditImageParam
            {
                ImagePath = path,
                Callback = (value, stream) =>
                {
                    _locationImage = value;
                    _base64Stream = stream;
                    // The factory builds a new MemoryStream over the same bytes on each call, so
                    // the image source can be read more than once.
                    Property.ImageUrl = ImageSource.FromStream(() =>
                    {
                        return new System.IO.MemoryStream(stream);
                    });
                    PageMap.Back();
                }
            });
        }

        public override void OnAppearView()
        {
            if (_isCheckPermission)
            {
                SelectAvatarImage();
            }

            // The flag is cleared after every appearance, whether or not the picker was reopened.
            _isCheckPermission = false;
        }

        public override void OnActivityResult(int requestCode, int resultCode,
            Dictionary<string, object> data = null)
        {
            // The base handling runs first, and only request code 2 with the flag set reopens the
            // picker. The flag is cleared before the call, so a second result does not reopen it
            // again.
            base.OnActivityResult(requestCode, resultCode, data);

            if (_isCheckPermission && requestCode == 2)
            {
                _isCheckPermission = false;
                SelectAvatarImage();
            }
        }
    }
}
