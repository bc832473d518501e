/*
 * View model for the account detail screen: it loads the session user into editable entry models
 * and toggles between view and edit mode. It validates and sends profile changes, lets the user
 * pick and crop a new avatar, and can share a referral code, log out or remove the account. The
 * constructor copies SessionStore.User into Property and wires the commands; OnCreateView then
 * sets placeholders from the account edit config. The edit command is a two-press flow in
 * DoEditInfoExecute, and UpdateSuccessUser writes saved values back to the local store and
 * broadcasts them. An avatar picked in SelectAvatarImage is held in _base64Stream until that save.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http.Account;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Language;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    public class AccountDetailViewModel : Shared.Business.Base.BaseViewModel
    {
        private FontImageSource _fontImageSource;
        private string _locationImage;
        /// <summary>
        /// Bytes of the cropped avatar returned by the edit image page. Null means no new image was
        /// picked, which decides both whether a save is needed and whether UpdateSuccessUser
        /// replaces the stored image.
        /// </summary>
        private byte[] _base64Stream;
        private bool _isEnableEntry;
        private string _myReference;
        private readonly AccountConfig _accountConfig;
        private bool _isEdit;

        private readonly User _user;
        /// <summary>
        /// Set when the picker's callback opens the app settings, so OnAppearView can re-run the
        /// picker once the user comes back.
        /// </summary>
        private bool _isCheckPermission;

        public DelegateCommand DoEditInfoCommand { get; set; }
        public DelegateCommand LabelTabCommand { get; set; }
        public DelegateCommand SelectAvatarImageCommand { get; set; }

        public FontImageSource FontImageSource
        {
            get => _fontImageSource; set => SetProperty(ref _fontImageSource, value);
        }

        public bool IsEdit
        {
            get => _isEdit;
            // Assigns the field directly and pushes the effect into dependent state: it hides
            // logout while editing, enables the entries and picks one of two toolbar glyphs.
            set
            {
                _isEdit = value;
                LogoutBtn.IsVisible = !value;
                IsEnableEntry = value;
                FontImageSource = _isEdit ? new FontImageSource() { Glyph = "\uF00C", Color = Color.White, Size = 22, FontFamily = Core.Resources.FontFamilyCore.FontAwesome5Solid } : new FontImageSource() { Glyph = "\uF303", Color = Color.White, Size = 22, FontFamily = Core.Resources.FontFamilyCore.FontAwesome5Solid };
            }
        }

        public bool IsEnableEntry
        {
            get => _isEnableEntry;
            set => SetProperty(ref _isEnableEntry, value);
        }

        public string MyReference
        {
            get => _myReference;
            set => SetProperty(ref _myReference, value);
        }

        public ViewViewModel DeleteBtn { get; set; }
        public ViewViewModel LogoutBtn { get; set; }
        public AccountProperty Property { get; set; }

        public AccountDetailViewModel()
        {   
            LogoutBtn = new ViewViewModel(LogoutExecute);
            // The delete button is shown only when the developer config's IsUserNameReview accepts
            // the session user's phone.
            DeleteBtn = new ViewViewModel(DeleteExecute) { IsVisible = ConfigParam.GetDeveloperConfig().IsUserNameReview(SessionStore.User.Phone) };

            // Must run after LogoutBtn is created, because the IsEdit setter writes
            // LogoutBtn.IsVisible.
            IsEdit = false;
            _user = SessionStore.User;
            _accountConfig = ConfigParam.GetAccountEditConfig();
            Property = new AccountProperty
            {
                PhoneNumber = new EntryRequireViewModel() { Text = _user.Phone },
                Name = new EntryRequireViewModel() { Text = _user.Name },
                Email = new EntryRequireViewModel() { Text = _user.Email },
                Address = new EntryRequireViewModel() { Text = _user.Address },
            };

            // Falls back to the phone when MyRefId is null or whitespace. For example, MyRefId ""
            // and Phone "12345" display "<UserRefcodeDefault>: 12345".
            var refCode = string.IsNullOrWhiteSpace(_user.MyRefId) ? _user.Phone : _user.MyRefId;
            MyReference = $"{Strings.UserRefcodeDefault}: {refCode}";

            // The stored base64 image is decoded through a callback, so ImageUrl is set when the
            // callback fires rather than on this line.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource =>
            {
                Property.ImageUrl = imageSource;
            }, Images.IcUserMenu);

            DoEditInfoCommand = new DelegateCommand(DoEditInfoExecute);
            LabelTabCommand = new DelegateCommand(LabelTabExecute);
            SelectAvatarImageCommand = new DelegateCommand(SelectAvatarImage);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Each placeholder switches to its "required" text when the matching flag in the
            // account edit config is on.
            Property.Name.Placeholder = _accountConfig.IsRequiredName ? Strings.UserNameDefaultRequired : Strings.UserNameDefault;
            Property.Email.Placeholder = _accountConfig.IsRequiredEmail ? Strings.UserEmailDefaultRequired : Strings.UserEmailDefault;
            Property.Address.Placeholder = _accountConfig.IsRequiredAddress ? Strings.UserAddressDefaultRequired : Strings.UserAddressDefault;
        }

        private void LogoutExecute()
        {
            UiUtils.LogoutExecute();
        }

        /// <summary>
        /// Needs a network connection, then asks for confirmation before sending the stored phone
        /// and password. Both a transport error and a response with a false Status show the same
        /// failure toast.
        /// </summary>
        private async void DeleteExecute()
        {
            if (!IsShowConnectedNetwork())
            {
                return;
            }
            PairDialog.Get().SetMessage(Strings.UserProfileManagerDeleteAlert)
                .SetAcceptAction(async popup =>
                {
                    await new RemoveAccountController().IsWaiting().OnSubscribe(new RemoveAccountRequest
                    {
                        PhoneNumber = _user.Phone,
                        Password = _user.Password,
                    }).OnError((i, res) =>
                    {
                        Toast.Show(Strings.UserDeleteProfileFail);
                    }).OnComplete(response =>
                    {
                        if (!response.Status)
                        {
                            Toast.Show(Strings.UserDeleteProfileFail);
                            return;
                        }
                        Toast.Show(Strings.UserDeleteProfileSucceed);
                        // Clears cached user, booking, address, schedule and trip tables before
                        // restarting the app.
                        UserDao.DeleteAll();
                        BookedHistoryDao.DeleteAll();
                        AddressHistoryDao.DeleteAll();
                        ScheduleOrderDao.DeleteAll();
                        OrderTripDao.DeleteAll();
                        UiUtils.RestartApp();
                    });
                }).ShowAsync();
        }

        /// <summary>
        /// The first press only enters edit mode. The second press saves when something changed, or
        /// just leaves edit mode when nothing did.
        /// </summary>
        private async void DoEditInfoExecute()
        {
            if (!IsShowConnectedNetwork())
            {
                return;
            }

            // Error markers are cleared on every press, so a field flagged on an earlier attempt
            // is unmarked until it fails again.
            Property.Email.IsError = false;
            Property.Name.IsError = false;
            Property.Address.IsError = false;

            if (!IsEdit)
            {
                IsEdit = true;
                return;
            }

            // Nothing changed and no new image was picked, so it leaves edit mode without a
            // request.
            if (_user.Email == Property.Email.Text && _user.Name == Property.Name.Text && _base64Stream == null && _user.Address == Property.Address.Text)
            {
                IsEdit = false;
                return;
            }
            // Only the avatar changed, so the save happens locally through UpdateSuccessUser with
            // no server call.
            if (_user.Email == Property.Email.Text && _user.Name == Property.Name.Text && _user.Address == Property.Address.Text)
            {
                UpdateSuccessUser();
                return;
            }

            // Checks run in the order name, email, address. The first failure shows a toast, flags
            // only that field and stops.
            if (_accountConfig.IsRequiredName && string.IsNullOrEmpty(Property.Name.Text))
            {
                Toast.Show(Strings.RegisterNameHolder);
                Property.Name.IsError = true;
                return;
            }

            if (_accountConfig.IsRequiredEmail)
            {
                if (string.IsNullOrEmpty(Property.Email.Text))
                {
                    Toast.Show(Strings.RegisterEmailHolder);
                    Property.Email.IsError = true;
                    return;
                }
                // The email format is checked only when email is required; an optional email is
                // accepted as typed.
                if (!EmailUtils.IsEmail(Property.Email.Text))
                {
                    Toast.Show(Strings.AccountsPatternEmail);
                    Property.Email.IsError = true;
                    return;
                }
            }

            if (_accountConfig.IsRequiredAddress && string.IsNullOrEmpty(Property.Address.Text))
            {
                Toast.Show(Strings.RegisterAddressHolder);
                Property.Address.IsError = true;
                return;
            }

            // Sends a fixed country code "84" and an empty ImageBase64, so a new avatar never
            // reaches the server here. IsError treats Status 0 as a failure, which routes it to
            // OnError instead of OnComplete.
            await new TrustController().IsWaiting().OnSubscribe(new UpdateAccRequest()
            {
                Language = (short) LanguageCultureUtils.LanguageNumber,
                CountryCode = "84",
                PhoneNumber = _user.Phone,
                Password = _user.Password,
                Uuid = _user.Uuid,
                Email = Property.Email.Text,
                Name = Property.Name.Text,
                Address = Property.Address.Text,
                ImageBase64 = String.Empty,
            }).IsError(response => response.Status == 0).OnError((i, res) =>
            {
                Toast.Show(Strings.UserUpdateProfileFail);
            }).OnComplete(response =>
            {
                UpdateSuccessUser();
            });
        }

        /// <summary>
        /// Copies the entry texts into _user, adds the image path and base64 only when a new avatar
        /// was picked, and persists through UserDao.Update. It then sends the user on the
        /// "AccountUserInfo" message for any MessagingCenter subscribers.
        /// </summary>
        private void UpdateSuccessUser()
        {
            IsEdit = false;
            Toast.Show(Strings.UserUpdateProfileSucceed);
            
            _user.Email = Property.Email.Text;
            _user.Name = Property.Name.Text;
            _user.Address = Property.Address.Text;
            if (_base64Stream != null)
            {
                _user.ProfileImageLocal = _locationImage;
                _user.ProfileImageBase64 = Convert.ToBase64String(_base64Stream);
            }
            UserDao.Update(_user);
            MessagingCenter.Send(this, "AccountUserInfo", _user);
        }

        /// <summary>
        /// Shares MyRefId through the system share sheet, not the phone fallback that MyReference
        /// may display.
        /// </summary>
        private async void LabelTabExecute()
        {
            if (_user != null)
            {
                await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
                {
                    Text = _user.MyRefId,
                    Title = Strings.SelectToolToProcess
                });
            }
        }

        /// <summary>
        /// Does nothing outside edit mode. An empty or whitespace path from the picker ends the
        /// flow before the edit image page opens.
        /// </summary>
        private async void SelectAvatarImage()
        {
            if (!IsEdit)
            {
                return;
            }
            string file = await MultiMedia.OpenAvatar(() =>
            {
                _isCheckPermission = true;
                NativeHelperService.Current.OpenAppSetting("");
            });
            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }
            PageMap.ShowEditImagePage(new EditImageParam
            {
                ImagePath = file,
                Callback = (string value, byte[] stream) =>
                {
                    _locationImage = value;
                    _base64Stream = stream;
                    // FromStream takes a factory, so each load wraps the same bytes in a fresh
                    // MemoryStream.
                    Property.ImageUrl = ImageSource.FromStream(() => new System.IO.MemoryStream(stream));
                    PageMap.Back();
                }
            });
        }

        public override void OnAppearView()
        {
            // Re-opens the picker once after returning from the app settings; the flag is cleared
            // afterwards so later appearances do not repeat it.
            if (_isCheckPermission)
            {
                SelectAvatarImage();
            }
            _isCheckPermission = false;
        }
        
        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A request code of 2 also re-opens the picker, after the base handler has run.
            if (requestCode == 2)
            {
                Logger.Debug("OnActivityResult RequestCodeSetting.RequestAppSetting=>>>>>>>>>>>>>>>>>>>");
                SelectAvatarImage();
            }
        }

        public override bool IsDeveloper()
        {
            // Always reports true to the base view model.
            return true;
        }

    }
}
