/*
 * Backs a page where the signed-in user completes or edits profile details and an avatar, then
 * submits them through RegisterProcess. UpdateParam must run before the commands are used: it
 * stores the date picker and completion callback, builds the form from the gratitude config and
 * session user, and loads the current profile image. Submitting checks the form and network,
 * builds a User from form fields plus the session phone, password and gender, and on an accepted
 * result saves it, adding any newly picked avatar, before broadcasting the session user. Avatar
 * picking keeps the edited image in fields until save, and a detour to app settings reopens the
 * picker on return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget.datepicker;
using Shared.Business.Base;
using Shared.Business.Components.Account;
using Shared.Business;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    public class AddAccountInfoViewModel : BaseViewModel
    {
        /// <summary>
        /// Completion action set by UpdateParam; it is invoked after either accepted save result.
        /// </summary>
        private Action _callback;
        /// <summary>
        /// True while the user has been sent to app settings from the avatar picker; OnAppearView
        /// or OnActivityResult consumes it to reopen the picker.
        /// </summary>
        private bool _isCheckPermission;
        private AccountProperty _property;
        private string _locationImage;
        /// <summary>
        /// Edited avatar bytes, null until an image comes back from the edit page; while null, the
        /// saved user keeps whatever image fields the register callback supplied.
        /// </summary>
        private Byte[] _base64Stream;

        public DelegateCommand DoEditInfoCommand { get; set; }
        public IconTextViewModel DismissViewModel { get; set; }
        public DelegateCommand SelectAvatarImageCommand { get; set; }

        private SfDatePicker DateTimePicker { get; set; }

        public AccountProperty Property
        {
            get => _property;
            set => SetProperty(ref _property, value);
        }

        public AddAccountInfoViewModel()
        {
            DoEditInfoCommand = new DelegateCommand(DoRegisterV5, 500);
            DismissViewModel = new IconTextViewModel(PageMap.Back)
            {
                Text = Strings.BtnDismiss,
                IconText = "\uF00D"
            };
            SelectAvatarImageCommand = new DelegateCommand(SelectAvatarImage, 500);
        }

        public void UpdateParam(SfDatePicker datePicker, Action callback)
        {
            _callback = callback;
            DateTimePicker = datePicker;
            // A birth date is accepted only if it converts to a moment strictly earlier than now;
            // otherwise a toast is shown and the date is rejected.
            DateTimePicker.IsDateValid = date =>
            {
                if (DateTimePicker.GetDateTimeSelected(date).CompareTo(DateTime.Now) < 0)
                {
                    return true;
                }
                Toast.Show(Strings.DateOfBirthMustBeEarlier);
                return false;
            };
            var accountConfig = ConfigParam.GetGratitudeConfig();
            Property = new AccountProperty();

            Property.OnSetupEdit(accountConfig);
            Property.UpdateUserInfo(SessionStore.User);
            // An existing refer code is shown but locked, and the lock makes DoRegisterV5 send a
            // null ReferCode.
            if (!string.IsNullOrWhiteSpace(SessionStore.User.ReferCode))
            {
                Property.PresenterReference.IsEnable = false;
                Property.PresenterReference.Text = SessionStore.User.ReferCode;
            }

            Property.DateOfBirth.CommandExecute = () => { Property.ShowDatePicker(DateTimePicker); };
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64,
                imageSource =>
                {
                    Property.ImageUrl = imageSource;
                }, Images.IcUserMenu);
        }

        private async void DoRegisterV5()
        {
            // Both guards return without submitting anything.
            if (!Property.IsValidateForm())
            {
                return;
            }

            if (!IsShowConnectedNetwork())
            {
                return;
            }

            // The phone and password come from the session rather than the form, so the register
            // call carries the current credentials.
            var user = new Business.Storage.Bo.User
            {
                Phone = SessionStore.User.Phone,
                Name = Property.Name.Text,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.IsEnable ? Property.PresenterReference.Text?.Trim() : null,
                Address = Property.Address.Text,
                DateOfBirth = Property.ConvertDateOfBirth(),
                Gender = SessionStore.User.Gender,
                Password = SessionStore.User.Password
            };
            // The combo box overrides the session gender only when shown; a visible box with no
            // selection sends GenderType.None.
            if (Property.NameTypeComboBox?.IsVisible == true)
            {
                user.Gender = Property.NameTypeComboBox?.SelectedItem?.Model ?? GenderType.None;
            }


            RegisterProcess.DoRegister(user, async (response, s, user1) =>
            {
                // Success and Existed are both treated as saved: the user from the callback is
                // stored, listeners receive the session user, and the page closes before the
                // callback runs.
                if (response.Code == RegisterCode.Success ||
                    response.Code == RegisterCode.Existed)
                {
                    UpdateUserInDatabase(user1);
                    Toast.Show(Strings.UserUpdateProfileSucceed);
                    MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                    PageMap.Back();
                    _callback?.Invoke();
                }
                else if (response.Code == RegisterCode.Success_Already_Have_Refer_Code)
                {
                    UpdateUserInDatabase(user1);
                    await UnitDialog.Get().SetMessage(Strings.AccountAlreadyHaveRefId).Show();
                    MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                    _callback?.Invoke();
                }
                else
                {
                    // Any other code shows the message string passed to the callback.
                    await UnitDialog.Get().SetMessage(s).Show();
                }

            });
        }

        private void UpdateUserInDatabase(User user)
        {
            if (_base64Stream != null)
            {
                user.ProfileImageLocal = _locationImage;
                user.ProfileImageBase64 = Convert.ToBase64String(_base64Stream);
            }
            RegisterProcess.UpdateUserInDatabase(user);
        }

        #region Library picker

        private async void SelectAvatarImage()
        {
            var path = await MultiMedia.OpenAvatar(() =>
            {
                _isCheckPermission = true;
                NativeHelperService.Current.OpenAppSetting();
            });
            // A blank path ends the flow with no state changed.
            if (string.IsNullOrWhiteSpace(path)) return;

            PageMap.ShowEditImagePage(new EditImageParam
            {
                ImagePath = path,
                Callback = (value, stream) =>
                {
                    _locationImage = value;
                    _base64Stream = stream;
                    // The factory opens a new MemoryStream over the same bytes each time the image
                    // source is read.
                    Property.ImageUrl = ImageSource.FromStream(() => new MemoryStream(stream));
                    PageMap.Back();
                }
            });
        }
        #endregion

        public override void OnAppearView()
        {
            if (_isCheckPermission)
            {
                SelectAvatarImage();
            }
            // The flag is cleared even when no detour happened, so each return reopens the picker
            // at most once.
            _isCheckPermission = false;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (_isCheckPermission)
            {
                // Only request code 2 reopens the picker here, and the flag is cleared first so a
                // later OnAppearView does not open it again.
                if (requestCode == 2)
                {
                    _isCheckPermission = false;
                    SelectAvatarImage();
                }
            }

        }
    }
}
