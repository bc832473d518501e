/*
 * Registration helpers: page navigation with a separate path when IOsVersion.IOs13 is set, the SMS
 * wait record kept in SharedCache, phone-number checks, and a gender combo box. In stage builds a
 * phone number can instead carry an environment code; once the user confirms, the app switches
 * environment and restarts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rg.Plugins.Popup.Services;
using Shared.Business.Config;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Account.Model;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public static class RegisterUtils
    {
        /// <summary>
        /// Each pair is a number prefix and the "0" it is paired with; "84" is listed before "+84".
        /// </summary>
        public static readonly List<(string,string)> PreFixNumberFormats = new List<(string, string)>()
        {
            ("84","0"),
            ("+84","0"),
            ("00", "0")
        };
        public const string ContryCode = "84";

        /// <summary>
        /// On IOs13 the target replaces the current page instead of being pushed on top.
        /// </summary>
        public static void Next(Page page)
        {
            if (IOsVersion.IOs13)
            {
                PageMap.Replace(page);
                return;
            }

            PageMap.Next(page);
        }

        /// <summary>
        /// The page argument is used only on IOs13; otherwise the current page is popped and the
        /// argument is ignored.
        /// </summary>
        public static void Back(Page page)
        {
            if (IOsVersion.IOs13)
            {
                PageMap.Replace(page);
                return;
            }

            PageMap.Back();
        }

        public static void ShowSignUpPage(RegisterParam registerParam)
        {
            Next(PageMap.NavigationNextPage.GetSignUpPage(registerParam));
        }

        public static void ShowValidateSmsPage(ValidateSmsParam param)
        {
            Next(PageMap.NavigationNextPage.GetValidateSmsPage(param));
        }

        public static void ShowSetupPasswordPage(SetupPasswordParam param)
        {
            Next(PageMap.NavigationNextPage.GetSetupPasswordPage(param));
        }

        /// <summary>
        /// On IOs13 the register or sign-in root is rebuilt through ShowRegister instead of
        /// popping.
        /// </summary>
        public static void GoBackFromValidateSmsPage()
        {
            if (IOsVersion.IOs13)
            {
                ShowRegister();
                return;
            }

            PageMap.Back();
        }

        /// <summary>
        /// Wraps the sign-in page in a NavigationPage with white bar text on the primary colour,
        /// matching the register root in ShowRegister.
        /// </summary>
        public static Page GetSignInPage(SignInParam param)
        {
            var page = new NavigationPage(PageMap.NavigationNextPage.GetSignInPage(param));
            page.BarTextColor = Color.White;
            page.BarBackgroundColor = Colors.Primary;
            return page;
        }

        public static void ShowRegister()
        {
            // The account config decides the root: the register page when sign-up is enabled,
            // otherwise the sign-in page.
            if(ConfigParam.GetAccountConfig().IsSignup)
            {
                var page = new NavigationPage(new RegisterPage());
                page.BarTextColor = Color.White;
                page.BarBackgroundColor = Colors.Primary;
                PageMap.Replace(page);
                return;
            }
        
            PageMap.Replace(GetSignInPage(new SignInParam()));
        }

        /// <summary>
        /// EndTime is StartTime moved on by WaitSmsTime seconds, both taken through CurrentSeconds;
        /// with WaitSmsTime 60 the window spans 60 seconds. The record replaces any earlier one in
        /// the cache.
        /// </summary>
        public static SharedTimeWaitSms SetSharedTimeWaitSms(AccountConfig config)
        {
            var val = new SharedTimeWaitSms
            {
                StartTime = DateTime.Now.CurrentSeconds(),
                EndTime = DateTime.Now.AddSeconds(config.WaitSmsTime).CurrentSeconds()
            };
            SharedCache.TimeWaitSmsV2 = val;
            return val;
        }
        
        public static SharedTimeWaitSms SetSharedOtpMessage(string otp)
        {
            var old = SharedCache.TimeWaitSmsV2;
            // An OTP that arrives before any wait record exists is dropped, and null is returned.
            if (old == null)
            {
                return null;
            }
            old.SmsOtpCode = otp;
            // The changed record is assigned back so the cache property is set again.
            SharedCache.TimeWaitSmsV2 = old;
            return old;
        }

        public static string ConvertRuleViolenceTime(long serverTime)
        {
            return serverTime.Second2DateTime().ToString("HH:mm dd-MM-yyyy");
        }

        public static RegisterCodeFormat CheckPhoneNumber(string phoneNumber)
        {
            // A null number stays null and is passed on as is.
            phoneNumber = phoneNumber?.RemoveWhitespace();
            // Outside stage builds no environment code is parsed, and the whitespace-stripped
            // number is returned with state None.
            if (!ConfigParam.GetDeveloperConfig().IsVersionStage())
            {
                return new RegisterCodeFormat
                {
                    State = RegisterCodeFormatState.None,
                    KeyRegister = phoneNumber
                };
            }
            var registerCode = RegisterCodeUtils.Parse(phoneNumber);
            // A code for the environment already in use just yields its key, with no dialog.
            if (SharedCache.ConnectionEnv == registerCode.EnvType)
            {
                return new RegisterCodeFormat()
                {
                    State = RegisterCodeFormatState.SameEnvCode,
                    KeyRegister = registerCode.KeyRegister
                };
            }
            // For a valid code of another environment, accepting the dialog stores the key as the
            // user's phone, clears version data and restarts the app. ShowAsync is not awaited, so
            // the parse result is returned at once.
            if (registerCode.State == RegisterCodeFormatState.Success)
            {
                PairDialog.Current
                    .SetMessage("Bạn đang mong muốn chạy thử nghiệm phiên bản: \"" +
                                VersionTracking.CurrentVersion +
                                "\"")
                    .SetAcceptAction((popup) =>
                    {
                        SharedCache.ConnectionEnv = registerCode.EnvType;
                        UserDao.Insert(new User()
                        {
                            Phone = registerCode.KeyRegister,
                        });
                        VersionDataDao.DeleteAll();
                        UiUtils.RestartApp();

                    }).ShowAsync();
            }
            return registerCode;
        }

        /// <summary>
        /// All three options start unselected; the cast is what gives access to IsVisible.
        /// </summary>
        public static ComboBoxViewModel<ComboBoxItemViewModel<GenderType>> CreateNameTypeComboBox(bool isVisible)
        {
            var comboBoxViewModel = new ComboBoxViewModel<ComboBoxItemViewModel<GenderType>>(
                new ObservableCollection<ComboBoxItemViewModel<GenderType>>()
                {
                    new ComboBoxItemViewModel<GenderType>(GenderType.Male, Strings.Male, false),
                    new ComboBoxItemViewModel<GenderType>(GenderType.Female, Strings.Female, false),
                    new ComboBoxItemViewModel<GenderType>(GenderType.OtherGender, Strings.OtherGender, false)
                }, 500);
            ((ViewViewModel<object>)comboBoxViewModel).IsVisible = isVisible;
            return comboBoxViewModel;
        }

        public static int GetMaxPhoneNumber()
        {
            // Stage builds accept two more characters, 13 instead of 11, the same setting that
            // enables the code parsing in CheckPhoneNumber.
            if (ConfigParam.GetDeveloperConfig().IsVersionStage())
            {
                return 13;
            }

            return 11;
        }
    }
}
