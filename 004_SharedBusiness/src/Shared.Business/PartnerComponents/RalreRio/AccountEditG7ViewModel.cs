/*
 * Lets the signed-in user edit their profile (name, email, address, birth date, gender, avatar)
 * and enter a presenter reference code whose status is kept in sync with the server. The
 * constructor builds the form from config and SessionStore.User and wires the commands.
 * OnCreateView draws the cached code status, loads the avatar, then asks the server for the
 * current status. The nested ProcessRefCode makes the reference-code requests, writes results back
 * to SessionStore.User through UserDao, and calls UpdateViewCodeStatus to redraw. Saving goes
 * through DoUpdate, which either submits the code first and then updates the profile, or updates
 * the profile alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Account;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.ReferenceCode;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;
using Color = Xamarin.Forms.Color;
using ImageSource = Xamarin.Forms.ImageSource;
using MessagingCenter = Xamarin.Forms.MessagingCenter;
using RC = Shared.Core.Resources.Strings;

namespace Shared.Business.PartnerComponents.RalreRio
{
    public class AccountEditG7ViewModel : WaitViewViewModel
    {
        /// <summary>
        /// Hold the result of the image editor; both stay null until an image is picked, and
        /// UpdateUserInDatabase only overwrites the stored profile image when _base64Stream is set.
        /// </summary>
        private string _locationImage;
        private byte[] _base64Stream;
        private bool _isVisibleOtherStatus;
        /// <summary>
        /// Set when the avatar picker sends the user to the app settings page, so the picker can be
        /// reopened on return from OnAppearView or OnActivityResult.
        /// </summary>
        private bool _isCheckPermission;
        private string _updateUserInfoMessage;
        private readonly ProcessRefCode _processRefCode;
        private string _myRefId;
        public DelegateCommand DoEditInfoCommand { get; set; }
        public IconTextViewModel DismissViewModel { get; set; }
        public DelegateCommand SelectAvatarImageCommand { get; set; }
        /// <summary>
        /// Null until UpdateParam runs; the date-of-birth command reads this property when it
        /// executes, so a picker supplied later is still used.
        /// </summary>
        private SfDatePicker DateTimePicker { get; set; }
        public AccountProperty Property { get; set; }
        public ReferenceCodeVm ReferenceCode { get; set; }

        public bool IsVisibleOtherStatus
        {
            get => _isVisibleOtherStatus;
            set => SetProperty(ref _isVisibleOtherStatus, value);
        }
        
        public string MyRefId
        {
            get => _myRefId;
            set => SetProperty(ref _myRefId, value);
        }

        public string UpdateUserInfoMessage
        {
            get => _updateUserInfoMessage;
            set => SetProperty(ref _updateUserInfoMessage, value);
        }

        public AccountEditG7ViewModel()
        {
            // The form is configured from the edit config first, then filled from the session
            // user.
            var config = ConfigParam.GetAccountEditConfig();
            Property = new AccountProperty();
            Property.OnSetupEdit(config);
            Property.UpdateUserInfo(SessionStore.User);
            Property.DateOfBirth.CommandExecute = () => Property.ShowDatePicker(DateTimePicker);
            _processRefCode = new ProcessRefCode(this);
            DoEditInfoCommand = new DelegateCommand(DoUpdate, 500);
            // For users matching the developer config's phone check, the dismiss button deletes
            // the account through DeleteExecute; for all others it just navigates back.
            if (ConfigParam.GetDeveloperConfig().IsUserNameReview(SessionStore.User.Phone))
            {
                DismissViewModel = new IconTextViewModel(DeleteExecute)
                {
                    Text = RC.UserProfileManagerDelete,
                    IconText = "\uF2ED"
                };
            }
            else
            {
                DismissViewModel = new IconTextViewModel(PageMap.Back)
                {
                    Text = RC.BtnDismiss,
                    IconText = "\uF00D"
                };
            }
            SelectAvatarImageCommand = new DelegateCommand(SelectAvatarImage, 500);
            // Starts hidden until UpdateViewCodeStatus sets visibility from the status; both the
            // retry and lock buttons route through ResendReferenceCode.
            ReferenceCode = new ReferenceCodeVm
            {
                IsVisible = false,
                CommandExecute = ResendReferenceCode
            };
            // Default text; GetRefCodeStatus replaces it when the server returns a non-blank
            // message.
            UpdateUserInfoMessage = RC.UpdateUserInfoMessage;
        }

        /// <summary>
        /// Must be called by the view before the date-of-birth command is used, since that command
        /// shows this picker.
        /// </summary>
        public void UpdateParam(SfDatePicker datePicker)
        {
            DateTimePicker = datePicker;
            // Accepts only a selected moment strictly earlier than now; a value equal to or later
            // than now shows a toast and is rejected.
            DateTimePicker.IsDateValid = date =>
            {
                if (DateTimePicker.GetDateTimeSelected(date).CompareTo(DateTime.Now) < 0)
                {
                    return true;
                }
                Toast.Show(RC.DateOfBirthMustBeEarlier, ToastDuration.Long);
                return false;
            };
        }

        /// <summary>
        /// Draws the cached status first so the page is filled immediately, loads the avatar from
        /// stored base64 (falling back to the default user icon), then refreshes the status from
        /// the server, which redraws again.
        /// </summary>
        public override async void OnCreateView()
        {
            UpdateViewCodeStatus();
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => Property.ImageUrl = imageSource, Shared.Core.Resources.Images.IcUserMenu);
            await GetRefCodeStatus();
        }

        /// <summary>
        /// Also ended by the status request's OnFinish; when offline the request returns early, so
        /// this call is what ends the refresh then.
        /// </summary>
        protected override async Task RefreshRequest()
        {
            await GetRefCodeStatus();
            RefreshComplete();
        }

        /// <summary>
        /// Re-fetches the status first and shows the call popup only if the server still reports
        /// the code as locked.
        /// </summary>
        private async void ContactSupportCommand()
        {
            await GetRefCodeStatus();
            if (SessionStore.User.ReferCodeStatus == ReferCodeStatus.Locked)
            {
                PageMap.ShowCallPopup();
            }
        }

        private async Task GetRefCodeStatus()
        {
            await _processRefCode.GetRefCodeStatus();
        }

        /// <summary>
        /// Maps the code status to the status label and to whether the presenter field is editable.
        /// Verifying and Rejected show the label, keep the field editable and show the retry
        /// button; Verified locks the field with no button; the default hides the label and shows
        /// the button.
        /// </summary>
        private void UpdateViewCodeStatus()
        {
            MyRefId = SessionStore.User.MyRefId;
            Property.PresenterReference.Text = SessionStore.User.ReferCode;
            switch (SessionStore.User.ReferCodeStatus)
            {
                case ReferCodeStatus.Verifying:
                    ReferenceCode.TextColor = Color.Orange;
                    ReferenceCode.Text = RC.VerifyingStatus;
                    ReferenceCode.IsVisible = true;
                    Property.PresenterReference.IsEnable = true;
                    ReferenceCode.IsVisibleButton = true;
                    ReferenceCode.IconButton = "\uF0E2";
                    ReferenceCode.IsVisibleLockButton = false;
                    break;

                case ReferCodeStatus.Verified:
                    ReferenceCode.TextColor = Shared.Core.Resources.Colors.Green;
                    ReferenceCode.Text = RC.VerifiedStatus;
                    ReferenceCode.IsVisible = true;
                    Property.PresenterReference.IsEnable = false;
                    ReferenceCode.IsVisibleButton = false;
                    ReferenceCode.IsVisibleLockButton = false;
                    break;

                case ReferCodeStatus.Rejected:
                    ReferenceCode.TextColor = Resources.Colors.RedMain;
                    ReferenceCode.Text = RC.RejectedStatus;
                    ReferenceCode.IsVisible = true;
                    Property.PresenterReference.IsEnable = true;
                    ReferenceCode.IsVisibleButton = true;
                    ReferenceCode.IconButton = "\uF0E2";
                    ReferenceCode.IsVisibleLockButton = false;
                    break;

                // Only the buttons and field change here; the label's text, color and visibility
                // keep whatever they had before.
                case ReferCodeStatus.Locked:
                    ReferenceCode.IsVisibleLockButton = true;
                    ReferenceCode.IsVisibleButton = false;
                    Property.PresenterReference.IsEnable = false;
                    break;

                default:
                    ReferenceCode.IsVisible = false;
                    Property.PresenterReference.IsEnable = true;
                    // Always true, since the field was enabled on the line above.
                    ReferenceCode.IsVisibleButton = Property.PresenterReference.IsEnable;
                    ReferenceCode.IconButton = "\uF061";
                    ReferenceCode.IsVisibleLockButton = false;
                    break;
            }

            // Runs after the switch so a disabled reference feature overrides every status.
            if (!ConfigParam.GetAccountConfig().IsRefEnable)
            {
                Property.PresenterReference.IsEnable = false;
            }
            // Depends on the lock button and field text set above, so it has to run last.
            UpdateOtherStatus();
        }

        private void UpdateOtherStatus()
        {
            // True only when not locked and the code text is non-blank; for example "  " gives
            // false.
            IsVisibleOtherStatus = ReferenceCode.IsVisibleLockButton == false &&
                                   !string.IsNullOrWhiteSpace(Property.PresenterReference.Text) &&
                                   !string.IsNullOrEmpty(Property.PresenterReference.Text);
        }

        private void ResendReferenceCode()
        {
            // When locked, the button contacts support instead of resending.
            if (ReferenceCode.IsVisibleLockButton)
            {
                ContactSupportCommand();
                return;
            }
            _processRefCode?.ResendReferenceCode();
        }

        /// <summary>
        /// Requires a network connection; the confirmation dialog sends the session phone and
        /// password to the remove-account request only after the user accepts.
        /// </summary>
        private void DeleteExecute()
        {
            if (!IsShowConnectedNetwork())
            {
                return;
            }

            PairDialog.Get()
                .SetMessage(RC.UserProfileManagerDeleteAlert)
                .SetAcceptAction(async popup =>
                {
                    await new RemoveAccountController().IsWaiting().OnSubscribe(new RemoveAccountRequest
                        {
                            PhoneNumber = SessionStore.User.Phone,
                            Password = SessionStore.User.Password
                        }).OnError((code, res) =>
                        {
                            Toast.Show(RC.UserDeleteProfileFail, ToastDuration.Long);
                        })
                        .OnComplete(response =>
                        {
                            // A completed call whose Status is false is reported the same way as a
                            // transport error.
                            if (!response.Status)
                            {
                                Toast.Show(RC.UserDeleteProfileFail, ToastDuration.Long);
                                return;
                            }
                            Toast.Show(RC.UserDeleteProfileSucceed, ToastDuration.Long);
                            // After a successful delete every local table listed here is cleared
                            // and the app restarts, so no screen keeps the deleted user.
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
        
        private void DoUpdate()
        {
            // An editable, non-empty presenter field takes the code path, which submits the code
            // and then chains into the profile update itself; a Verified or Locked status, or a
            // disabled reference feature, leaves the field disabled and goes straight to the
            // profile update.
            if (Property.PresenterReference.IsEnable && !string.IsNullOrEmpty(Property.PresenterReference.Text))
            {
                _processRefCode.DoUpdate();
                return;
            }
            DoRegisterV5();
        }

        /// <summary>
        /// Validates the form before checking the network, so form errors show even when offline.
        /// </summary>
        private void DoRegisterV5()
        {
            if (!Property.IsValidateForm())
            {
                return;
            }
            if (!IsShowConnectedNetwork())
            {
                return;
            }
            var user = CreateNewUserByRequest();
            RegisterProcess.DoRegister(new RegisterProcessParam
            {
                IsWaiting = true,
                NewUser = user,
                CommandType = ActionCommandType.Update,
                OnComplete = DoRegisterV5Success
            });
        }

        /// <summary>
        /// Public because ProcessRefCode also calls it. Every outcome saves the user locally;
        /// UserExist or UserNoExist shows success, broadcasts and goes back;
        /// PhoneNumberHasReferCode shows a dialog and broadcasts but stays on the page; any other
        /// code shows the alert text through UiUtils.ShowAlertAndCall.
        /// </summary>
        public void DoRegisterV5Success(RegisterV5Response response, string alert, User user)
        {
            if (response.Code == RegisterCode.UserExist || response.Code == RegisterCode.UserNoExist)
            {
                UpdateUserInDatabase(user);
                Toast.Show(RC.UserUpdateProfileSucceed, ToastDuration.Long);
                // Subscribers must register for "AccountUserInfo" with this view model type as
                // sender to receive the updated session user.
                MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                PageMap.Back();
            }
            else if (response.Code == RegisterCode.PhoneNumberHasReferCode)
            {
                UpdateUserInDatabase(user);
                UnitDialog.Get().SetMessage(RC.AccountAlreadyHaveRefId).ShowAsync();
                MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
            }
            else
            {
                UpdateUserInDatabase(user);
                UiUtils.ShowAlertAndCall(alert);
            }
        }

        private User CreateNewUserByRequest()
        {
            // Phone and password come from the session since the form does not edit them; gender
            // falls back to NotEnter when the combo box or its selection is null.
            var user = new User
            {
                Phone = SessionStore.User.Phone,
                Name = Property.Name.Text,
                Email = Property.Email.Text,
                Address = Property.Address.Text,
                DateOfBirth = Property.ConvertDateOfBirth(),
                Gender = Property.NameTypeComboBox?.SelectedItem?.Model ?? GenderType.NotEnter,
                Password = SessionStore.User.Password
            };
            return user;
        }

        private void UpdateUserInDatabase(User user)
        {
            // The form does not hold the code, so it is copied from the session, which
            // SetReferCode may have just updated.
            user.ReferCode = SessionStore.User.ReferCode;
            if (_base64Stream != null)
            {
                user.ProfileImageLocal = _locationImage;
                user.ProfileImageBase64 = Convert.ToBase64String(_base64Stream);
            }
            RegisterProcess.UpdateUserInDatabase(user, ActionCommandType.Update);
        }

        private async void SelectAvatarImage()
        {
            // The callback marks _isCheckPermission and opens the app settings page, so the picker
            // can be reopened when the user comes back.
            var imagePath = await MultiMedia.OpenAvatar(() =>
            {
                _isCheckPermission = true;
                NativeHelperService.Current.OpenAppSetting("");
            });
            // A blank path means nothing was picked.
            if (string.IsNullOrWhiteSpace(imagePath))
            {
                return;
            }
            PageMap.ShowEditImagePage(new EditImageParam
            {
                ImagePath = imagePath,
                Callback = (value, stream) =>
                {
                    _locationImage = value;
                    _base64Stream = stream;
                    // The factory creates a new MemoryStream on each call, so the preview can read
                    // the bytes more than once.
                    Property.ImageUrl = ImageSource.FromStream(() => new MemoryStream(stream));
                    PageMap.Back();
                }
            });
        }

        public override void OnAppearView()
        {
            // Reopens the picker at most once per return, because the flag is cleared right after.
            if (_isCheckPermission)
            {
                SelectAvatarImage();
            }
            _isCheckPermission = false;
        }

        public override void OnActivityResult(int requestCode, int resultCode,
            Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Clearing the flag before reopening means whichever of this and OnAppearView runs
            // first reopens the picker, and the other does nothing.
            if (_isCheckPermission && requestCode == 2)
            {
                _isCheckPermission = false;
                SelectAvatarImage();
            }
        }

        /// <summary>
        /// Performs the reference-code requests for the outer view model; Property and CurrentUser
        /// are read live on each access, so they always reflect the current form and session user.
        /// </summary>
        private class ProcessRefCode
        {
            private readonly AccountEditG7ViewModel _viewModel;
            private AccountProperty Property => _viewModel.Property;
            private User CurrentUser => SessionStore.User;
            public ProcessRefCode(AccountEditG7ViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Checks the connection, trims the field in place so the trimmed code is what gets
            /// sent and stored (" ABC " becomes "ABC"), and rejects an empty code or the user's own
            /// MyRefId.
            /// </summary>
            private bool IsValidateCrudRefCode()
            {
                if (!UiUtils.CheckConnection())
                {
                    return false;
                }
                Property.PresenterReference.Text = Property.PresenterReference.Text?.Trim();
                if (string.IsNullOrEmpty(Property.PresenterReference.Text))
                {
                    Toast.Show(RC.NotEnteredReferenceCode, ToastDuration.Long);
                    return false;
                }
                if (Property.PresenterReference.Text == _viewModel.MyRefId)
                {
                    Toast.Show(RC.CantEnterYourRefCode, ToastDuration.Long);
                    return false;
                }
                return true;
            }

            public async void ResendReferenceCode()
            {
                // No resend is attempted once the code is Verified or Locked.
                if (CurrentUser.ReferCodeStatus == ReferCodeStatus.Verified ||
                    CurrentUser.ReferCodeStatus == ReferCodeStatus.Locked)
                {
                    return;
                }
                
                if (!IsValidateCrudRefCode())
                {
                    return;
                }

                await new CrudRefCodeController()
                    .IsWaiting()
                    .OnSubscribe(CreateRefCodeRequest())
                    .OnError((code, response) =>
                    {
                        // The error response may be null, in which case the generic error alert is
                        // shown.
                        Toast.Show(response?.Message ?? RC.ErrorAlert, ToastDuration.Long);
                    })
                    .OnComplete((response) =>
                    {
                        Toast.Show(response.ReferCodeStatus == ReferCodeStatus.Locked
                            ? RC.ReferCodeLocked
                            : RC.SendConfirmSucceed, ToastDuration.Long);
                        // Saves the returned status and the entered code, redraws, then hides the
                        // button and disables the field, overriding what UpdateViewCodeStatus just
                        // set for a Verifying or Rejected status.
                        CurrentUser.ReferCodeStatus = response.ReferCodeStatus;
                        CurrentUser.ReferCode = Property.PresenterReference.Text;
                        UserDao.Update(CurrentUser);
                        _viewModel.UpdateViewCodeStatus();
                        _viewModel.ReferenceCode.IsVisibleButton = false;
                        Property.PresenterReference.IsEnable = false;
                    });
            }

            public async Task GetRefCodeStatus()
            {
                // Offline it returns without a request, so OnFinish and RefreshComplete do not run
                // from here.
                if (!Utils.IsNetConnected())
                {
                    return;
                }
                // The trimmed field text is sent, but the field itself is not rewritten here.
                var request = new GetRefCodeStatusRequest
                {
                    UserName = CurrentUser.Phone,
                    MyRefId = CurrentUser.MyRefId,
                    YourReferCode = Property.PresenterReference.Text?.Trim()
                };
                await new GetRefCodeStatusController()
                    .OnSubscribe(request)
                    .OnFinish(_viewModel.RefreshComplete)
                    .OnError((code, response) =>
                    {
                        Toast.Show(response.GetErrorMessage(RC.ErrorViewDescription), ToastDuration.Long);
                    })
                    .OnComplete((response) =>
                    {
                        // The server's status and code overwrite the local ones, while MyRefId and
                        // the message are only replaced when the response carries a non-blank
                        // value.
                        CurrentUser.ReferCodeStatus = response.ReferCodeStatus;
                        CurrentUser.ReferCode = response.ReferCode;
                        if (!string.IsNullOrWhiteSpace(response.MyRefId))
                        {
                            CurrentUser.MyRefId = response.MyRefId;
                        }
                        UserDao.Update(CurrentUser);
                        if (!string.IsNullOrWhiteSpace(response.UpdateUserInfoMessage))
                        {
                            _viewModel.UpdateUserInfoMessage = response.UpdateUserInfoMessage;
                        }
                        _viewModel.UpdateViewCodeStatus();
                    });
            }

            private CrudRefCodeRequest CreateRefCodeRequest()
            {
                // CompanyId is the first company's key, or 0 when there are no companies; the
                // request is always a Create with status Verifying.
                var request = new CrudRefCodeRequest
                {
                    CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ??0,
                    UserName = CurrentUser.Phone,
                    Password = CurrentUser.Password,
                    MyReferCode = _viewModel.MyRefId,
                    YourReferCode = Property.PresenterReference.Text,
                    ActionCommandType = ActionCommandType.Create,
                    ReferCodeStatus = ReferCodeStatus.Verifying
                };
                return request;
            }

            /// <summary>
            /// Checks the network, then validates the form, then shows the wait circle, which stays
            /// up across both the code request and the following profile update and is dismissed by
            /// their error or completion handlers.
            /// </summary>
            public async void DoUpdate()
            {
                if (!_viewModel.IsShowConnectedNetwork())
                {
                    return;
                }

                if (!Property.IsValidateForm())
                {
                    return;
                }
                await WaitCircle.Show();
                await new CrudRefCodeController()
                    .OnSubscribe(CreateRefCodeRequest())
                    .OnError(async (code, response) =>
                    {
                        await WaitCircle.Dismiss();
                        Toast.Show(response.GetErrorMessage(), ToastDuration.Long);
                    })
                    .OnComplete((response) =>
                    {
                        SetReferCode(response);
                    });
            }

            /// <summary>
            /// Skips the validation and network checks the caller already made, and dismisses the
            /// wait circle in both callbacks before handing over to the outer view model.
            /// </summary>
            private void DoRegisterV5()
            {
                var user = _viewModel.CreateNewUserByRequest();
                RegisterProcess.DoRegister(new RegisterProcessParam
                {
                    NewUser = user,
                    CommandType = ActionCommandType.Update,
                    OnComplete = async (response, s, userUpdated) =>
                    {
                        await WaitCircle.Dismiss();
                        _viewModel.DoRegisterV5Success(response, s, userUpdated);
                    },
                    OnError = async (code, response) =>
                    {
                        await WaitCircle.Dismiss();
                        Toast.Show(response.GetErrorMessage(), ToastDuration.Long);
                    }
                });
            }

            /// <summary>
            /// Stores the returned status and the entered code, locks the field, then chains into
            /// the profile update so both changes are saved in one action.
            /// </summary>
            private void SetReferCode(CrudRefCodeResponse response)
            {
                CurrentUser.ReferCodeStatus = response.ReferCodeStatus;
                CurrentUser.ReferCode = Property.PresenterReference.Text;
                UserDao.Update(CurrentUser);
                _viewModel.UpdateViewCodeStatus();
                _viewModel.ReferenceCode.IsVisibleButton = false;
                Property.PresenterReference.IsEnable = false;
                DoRegisterV5();
            }
        }
    }
}
