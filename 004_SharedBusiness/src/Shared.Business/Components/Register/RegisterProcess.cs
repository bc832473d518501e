/*
 * Registers and signs in a user against the account API, then turns the server's answer into a
 * user record and a message for the caller. Each Do* method builds a request from the User, device
 * details from Xamarin.Essentials and NativeHelperService, and a registration UUID cached in
 * SharedCache. It runs the request through a controller chain that reports failures in its OnError
 * handler and passes the response to a matching *Complete method. Each *Complete method maps the
 * RegisterCode to a localized string and a User, then calls the caller's callback. Register
 * results are not saved here (UpdateUserInDatabase does that), while sign-in results are inserted
 * into UserDao and set as SessionStore.User directly.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http;
using Shared.Connect.Http.Account;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.Resources;
using Xamarin.Essentials;

namespace Shared.Business.Components.Register
{
    public static partial class RegisterProcess
    {
        /// <summary>
        /// Sends a version-2 registration. isChecked becomes the user's IsCheckRule on success, and
        /// the caller's action runs only after the server answers, never on a transport error.
        /// </summary>
        public static async Task DoRegisterV2(User newUser, bool isChecked, Action<RegisterCode, String, User> action)
        {
            // The UUID is created once and kept in SharedCache, so repeated registration attempts
            // send the same Uuid until a sign-in response replaces it.
            var regUuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(regUuid))
            {
                regUuid = Guid.NewGuid().ToString();
                SharedCache.RegisterUuid = regUuid;
            }
            // Only the second item of the device-key tuple is sent, as IMEI.
            var key = NativeHelperService.Current.GetDeviceKey();
            var request = new RegisterRequestV2
            {
                Language = Convert.ToInt16(LanguageCultureUtils.LanguageNumber),
                PhoneNumber = newUser.Phone,
                Name = newUser.Name,
                Email = newUser.Email,
                Reference = newUser.ReferCode,
                Address = newUser.Address,
                CountryCode = "84",
                IMEI = key.Item2,
                Uuid = regUuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name
            };
            // Errors go to RegisterError, which only shows a toast. The response goes to
            // RegisterCompleteV2, which builds the User and calls action.
            await new RegisterV2Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError(RegisterError)
                .OnComplete(response => { RegisterCompleteV2(request, response, isChecked, action); });
        }

        /// <summary>
        /// Version-3 registration, following the same flow as DoRegisterV2 but adding gender and
        /// date of birth. IsCheckRule is always set to true on success.
        /// </summary>
        public static async Task DoRegisterV3(User newUser, Action<RegisterCode, String, User> action)
        {
            var regUuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(regUuid))
            {
                regUuid = Guid.NewGuid().ToString();
                SharedCache.RegisterUuid = regUuid;
            }
            var request = new RegisterV3Request()
            {
                Language = Convert.ToInt16(LanguageCultureUtils.LanguageNumber),
                Phone = newUser.Phone,
                Name = newUser.Name,
                Email = newUser.Email,
                Reference = newUser.ReferCode,
                DateOfBirth = newUser.DateOfBirth,
                Gender = newUser.Gender,
                Uuid = regUuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name,
                Imei = NativeHelperService.Current.GetDeviceKey().Item2,
                CountryCode = "84",
                Address = newUser.Address,
            };
            // Completion is routed to RegisterCompleteV3 with isCheck fixed to true, so callers
            // cannot opt out of the rule flag in this version.
            await new RegisterV3Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError(RegisterError)
                .OnComplete(response => { RegisterCompleteV3(request, response, true, action); });
        }

        /// <summary>
        /// Forwards to DoRegisterV5. Because that method is async void, this returns as soon as the
        /// request starts, and results arrive only through the callbacks in param.
        /// </summary>
        public static void DoRegister(RegisterProcessParam param)
        {
            DoRegisterV5(param);
        }

        /// <summary>
        /// Convenience overload that always shows the waiting indicator and sets no OnError, so
        /// failures fall back to the default toast in DoRegisterV5.
        /// </summary>
        public static void DoRegister(User newUser, Action<RegisterV5Response, String, User> action, ActionCommandType commandType, bool dontRegisterAccountExist = false)
        {
            DoRegisterV5(new RegisterProcessParam
            {
                NewUser = newUser,
                DontRegisterAccountExist = dontRegisterAccountExist,
                CommandType = commandType,
                OnComplete = action,
                IsWaiting = true
            });
        }

        /// <summary>
        /// async void, so callers cannot await it. The outcome is reported only through
        /// param.OnComplete or param.OnError.
        /// </summary>
        private static async void DoRegisterV5(RegisterProcessParam param)
        {
            var regUuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(regUuid))
            {
                regUuid = Guid.NewGuid().ToString();
                SharedCache.RegisterUuid = regUuid;
            }

            var newUser = param.NewUser;
            // Phone, name, email and referral code are trimmed, and a null value stays null
            // because of ?. while Address and Password are sent as entered.
            var v5Request = new RegisterV5Request()
            {
                Language = Convert.ToInt16(LanguageCultureUtils.LanguageNumber),
                Phone = newUser.Phone?.Trim(),
                Name = newUser.Name?.Trim(),
                Email = newUser.Email?.Trim(),
                Reference = newUser.ReferCode?.Trim(),
                DateOfBirth = newUser.DateOfBirth,
                Gender = newUser.Gender,
                ActionCommandType = param.CommandType,
                Uuid = regUuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name,
                Imei = NativeHelperService.Current.GetDeviceKey().Item2,
                CountryCode = "84",
                Address = newUser.Address,
                Password = newUser.Password,
                DontRegisterAccountExist = param.DontRegisterAccountExist
            };
            // The waiting indicator follows param.IsWaiting, which the public overload sets to
            // true and other callers may turn off.
            await new RegisterV5Controller()
                .IsWaiting(param.IsWaiting)
                .OnSubscribe(v5Request)
                .OnError((code, response) =>
                {
                    // A caller-supplied OnError fully replaces the default toast, so that caller
                    // is responsible for showing any message.
                    if (param.OnError != null)
                    {
                        param.OnError?.Invoke(code, response);
                        return;
                    }
                    Toast.Show(response.GetErrorMessage(null), ToastDuration.LONG);
                })
                .OnComplete(response =>
                {
                    // isCheck is fixed to true, and param.OnComplete receives the raw V5 response
                    // together with the message and User.
                    RegisterCompleteV5(v5Request, response, true, param.OnComplete);
                });
        }

        /// <summary>
        /// Version-6 registration. It converts both the request and the response to their V5 shapes
        /// so that RegisterCompleteV5 and its callback signature can be reused unchanged.
        /// </summary>
        private static async void DoRegisterV6(User newUser, Action<RegisterV5Response, String, User> action, ActionCommandType commandType, bool dontRegisterAccountExist = false)
        {
            var regUuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(regUuid))
            {
                regUuid = Guid.NewGuid().ToString();
                SharedCache.RegisterUuid = regUuid;
            }

            var v6Request = new RegisterV6Request()
            {
                Phone = newUser.Phone?.Trim(),
                Name = newUser.Name?.Trim(),
                Email = newUser.Email?.Trim(),
                Reference = newUser.ReferCode?.Trim(),
                DateOfBirth = newUser.DateOfBirth,
                Gender = newUser.Gender,
                ActionCommandType = commandType,
                Uuid = regUuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name,
                Imei = NativeHelperService.Current.GetDeviceKey().Item2,
                CountryCode = "84",
                Address = newUser.Address,
                Password = newUser.Password,
                DontRegisterAccountExist = dontRegisterAccountExist
            };
            await new RegisterV6Controller()
                .IsWaiting()
                .OnSubscribe(v6Request)
                .OnError((code, response) =>
                {
                    // Unlike DoRegisterV5, this passes Strings.NotConnectedServer as the fallback
                    // text for the error message.
                    Toast.Show(response.GetErrorMessage(Strings.NotConnectedServer), ToastDuration.LONG);
                })
                .OnComplete(response =>
                {
                    // The conversion adds a Language value taken from the current culture, because
                    // this request was built without one.
                    RegisterCompleteV5(ConvertRequest6To5(v6Request), ConvertResponse6To5(response), true, action);
                });
        }

        #region SignIn

        /// <summary>
        /// Picks the sign-in endpoint from configuration. When the CustLogin setting equals the
        /// literal "CustLogin", the V1 endpoint is used; any other value goes to V4, which may
        /// itself fall back to V3.
        /// </summary>
        public static async Task DoSignIn(string phoneNumber, Action<RegisterCode, String, User> action)
        {
            if (ConfigParam.GetHttpMethodConfig().CustLogin == "CustLogin")
            {
                await DoSignInV1(phoneNumber, action);
                return;
            }
            await DoSignInV4(phoneNumber, action);
        }

        /// <summary>
        /// V1 sign-in sends only the phone number and hands the response to SignInComplete.
        /// </summary>
        public static async Task DoSignInV1(string phoneNumber, Action<RegisterCode, String, User> action)
        {
            var request = new SignInRequest
            {
                PhoneNumber = phoneNumber
            };
            await new CustLoginController()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError(SignInError)
                .OnComplete(response => { SignInComplete(request, response, action); });
        }

        /// <summary>
        /// The device key is read before the version check, so it is fetched even when the call
        /// falls back to DoSignInV3.
        /// </summary>
        private static async Task DoSignInV4(string phoneNumber, Action<RegisterCode, String, User> action)
        {
            var key = NativeHelperService.Current.GetDeviceKey();
            // Without the V2024071600 API version enabled, the plain V3 login without device
            // information is used.
            if (!VersionApi.V2024071600.IsEnable())
            {
                await DoSignInV3(phoneNumber, action);
                return;
            }
            var request = new CustLoginV4Request
            {
                Phone = phoneNumber,
                DeviceInformation = new DeviceInformation()
                {
                    Imei = key.Item2,
                    DeviceModel = DeviceInfo.Model,
                    Manufacturer = DeviceInfo.Manufacturer,
                    DeviceName = DeviceInfo.Name,
                    VersionRelease = DeviceInfo.VersionString,
                    NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName()
                }
            };
            // The V4 response is handled by SignInV3Complete, so the V4 request and response types
            // here must be assignable to the V3 types that method takes.
            await new CustLoginV4Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    // response may be null on failure, so ?. lets OnError fall back to the generic
                    // server message.
                    OnError(code, response?.Message);
                })
                .OnComplete(response => { SignInV3Complete(request, response, action); });
        }

        /// <summary>
        /// V3 sign-in sends only the phone, and its result is handled the same way as V4.
        /// </summary>
        public static async Task DoSignInV3(string phoneNumber, Action<RegisterCode, String, User> action)
        {
            var request = new CustLoginV3Request
            {
                Phone = phoneNumber
            };
            await new CustLoginV3Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    OnError(code, response?.Message);
                })
                .OnComplete(response => { SignInV3Complete(request, response, action); });
        }

        #endregion SignIn

        #region Error

        /// <summary>
        /// These three overloads only adapt each typed error response to the shared OnError, which
        /// reduces it to its Message.
        /// </summary>
        private static void RegisterError(ErrorCode errorCode, RegisterResponse response)
        {
            OnError(errorCode, response?.Message);
        }

        private static void RegisterError(ErrorCode errorCode, HttpResponse<RegisterV3Response> response)
        {
            OnError(errorCode, response?.Message);
        }

        private static void SignInError(ErrorCode errorCode, SignInResponse response)
        {
            OnError(errorCode, response?.Message);
        }

        /// <summary>
        /// Shows the server's message in a long toast, or Strings.NotConnectedServer when the
        /// message is null, empty or whitespace.
        /// </summary>
        private static void OnError(ErrorCode errorCode, string message)
        {
            Toast.Show(
                !string.IsNullOrWhiteSpace(message) ? message : Strings.NotConnectedServer,
                ToastDuration.LONG);
        }

        #endregion Error

        #region Completed

        /// <summary>
        /// Casts the numeric server code to RegisterCode. Only Registered and ResendActiveCode fill
        /// in the user; on any other code the callback gets an empty new User and a message from
        /// ProcessFailState.
        /// </summary>
        private static void RegisterCompleteV2(RegisterRequestV2 request,
            RegisterResponse response, bool isCheck, Action<RegisterCode, String, User> action)
        {
            var regCode = (RegisterCode) response.Code;
            var serverTime = response.Time;
            String message;
            User user = new User();
            switch (regCode)
            {
                case RegisterCode.Registered:
                    message = Strings.UserRegisterMessageOne;
                    user = UpdateSessionUserV2(request, response, isCheck);
                    break;
                case RegisterCode.ResendActiveCode:
                    message = Strings.UserRegisterMessageResend;
                    user = UpdateSessionUserV2(request, response, isCheck);
                    break;
                default:
                    message = ProcessFailState(regCode, serverTime, response.Message);
                    break;
            }
            // The callback runs for every code, success or failure, so callers must check regCode
            // before trusting user.
            action?.Invoke(regCode, message, user);
        }

        /// <summary>
        /// Starts from the current session user when there is one, otherwise from a new User, and
        /// overlays the request fields. MyRefId comes from the server, while RefIdTemp keeps the
        /// referral code that was sent. Nothing here saves the user.
        /// </summary>
        private static User UpdateSessionUserV2(RegisterRequestV2 request, RegisterResponse response, bool isCheck)
        {
            var user = SessionStore.User ?? new User();
            user.Phone = request.PhoneNumber;
            user.Name = request.Name;
            user.Address = request.Address;
            user.Email = request.Email;
            user.MyRefId = response.Reference;
            user.RefIdTemp = request.Reference;
            user.IsActive = true;
            // CreateTime and LiftBanTime both use the device clock in milliseconds, not the server
            // time in the response.
            user.CreateTime = DateTime.Now.CurrentMillis();
            user.Uuid = request.Uuid;
            user.IsCheckRule = isCheck;
            user.LiftBanTime = DateTime.Now.CurrentMillis();
            return user;
        }

        /// <summary>
        /// Same mapping as RegisterCompleteV2, but for the V3 request and response types.
        /// </summary>
        private static void RegisterCompleteV3(RegisterV3Request v3Request, RegisterV3Response response, bool isCheck, Action<RegisterCode, String, User> action)
        {
            var code = (RegisterCode)response.Code;
            var serverTime = response.Time;
            User user = new User();
            String message;
            switch (code)
            {
                case RegisterCode.Registered:
                    message = Strings.UserRegisterMessageOne;
                    user = UpdateSessionUserV3(v3Request, response, isCheck);
                    break;
                case RegisterCode.ResendActiveCode:
                    message = Strings.UserRegisterMessageResend;
                    user = UpdateSessionUserV3(v3Request, response, isCheck);
                    break;
                default:
                    message = ProcessFailState(code, serverTime, response.Message);
                    break;
            }
            action?.Invoke(code, message, user);
        }

        /// <summary>
        /// Like UpdateSessionUserV2, but copies gender and date of birth instead of the address.
        /// </summary>
        private static User UpdateSessionUserV3(RegisterV3Request v3Request, RegisterV3Response response, bool isCheck)
        {
            var user = SessionStore.User ?? new User();
            user.Phone = v3Request.Phone;
            user.Name = v3Request.Name;
            user.Email = v3Request.Email;
            user.MyRefId = response.Reference;
            user.RefIdTemp = v3Request.Reference;
            user.Gender = v3Request.Gender;
            user.DateOfBirth = v3Request.DateOfBirth;
            user.IsActive = true;
            user.CreateTime = DateTime.Now.CurrentMillis();
            user.Uuid = v3Request.Uuid;
            user.IsCheckRule = isCheck;
            user.LiftBanTime = DateTime.Now.CurrentMillis();
            return user;
        }

        /// <summary>
        /// Builds on the V3 mapping and adds the address. It also takes the server's RefId and the
        /// refer user, refer code and refer-code status from the response.
        /// </summary>
        private static User UpdateSessionUserV5(RegisterV5Request v5Request, RegisterV5Response response, bool isCheck)
        {
            var user = SessionStore.User ?? new User();
            user.Phone = v5Request.Phone;
            user.Name = v5Request.Name;
            user.Email = v5Request.Email;
            user.MyRefId = response.RefId;
            user.RefIdTemp = v5Request.Reference;
            user.Gender = v5Request.Gender;
            user.Address = v5Request.Address;
            user.DateOfBirth = v5Request.DateOfBirth;
            user.IsActive = true;
            user.CreateTime = DateTime.Now.CurrentMillis();
            user.Uuid = v5Request.Uuid;
            user.IsCheckRule = isCheck;
            user.LiftBanTime = DateTime.Now.CurrentMillis();

            user.ReferUser = response.ReferUser;
            user.ReferCode = response.ReferCode;
            user.ReferCodeStatus = response.ReferCodeStatus;
            return user;
        }

        /// <summary>
        /// response.Code is already a RegisterCode, so no cast is needed. Unlike V2 and V3, the
        /// fallback user is the current session user, so on failure the callback gets that user
        /// rather than an empty one.
        /// </summary>
        private static void RegisterCompleteV5(RegisterV5Request v5Request, RegisterV5Response response, bool isCheck, Action<RegisterV5Response, string, User> action)
        {
            String message;
            User user = SessionStore.User ?? new User();
            switch (response.Code)
            {
                case RegisterCode.Registered:
                    message = Strings.UserRegisterMessageOne;
                    user = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                case RegisterCode.ResendActiveCode:
                    message = Strings.UserRegisterMessageResend;
                    user = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                // An existing account is treated like a success: the user is still refreshed from
                // the request, with a message about the reference id.
                case RegisterCode.AccountExisted:
                    message = Strings.AccountAlreadyHaveRefId;
                    user = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                // Both profile-update codes share one message and the same user refresh.
                case RegisterCode.UpdateProfileSuccessfully:
                case RegisterCode.UpdateAndVerifyProfileSuccessfully:
                    message = Strings.UserUpdateProfileSucceed;
                    user = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                default:
                    message = ProcessFailState(response.Code, response.Time, response.Message);
                    break;
            }
            action?.Invoke(response, message, user);
        }

        /// <summary>
        /// Saves user and makes it the session user. It updates only when user.Id is positive and
        /// type is Update, and otherwise inserts and stores the new Id. For example, Id 0 with
        /// Update inserts, and Id 7 with another command type inserts a second row.
        /// </summary>
        public static void UpdateUserInDatabase(User user, ActionCommandType type)
        {
            if (user.Id > 0 && type == ActionCommandType.Update)
            {
                UserDao.Update(user);
            }
            else
            {
                user.Id = UserDao.Insert(user);
            }
            SessionStore.User = user;
        }

        /// <summary>
        /// Maps a V1 sign-in response. On either success code it builds a fresh User from the
        /// response, inserts it into UserDao and sets it as SessionStore.User. Other codes only
        /// produce a failure message.
        /// </summary>
        private static void SignInComplete(SignInRequest request, SignInResponse response,
            Action<RegisterCode, String, User> action)
        {
            var code = (RegisterCode) response.Code;
            var serverTime = response.Time;
            // The server's UUID replaces the cached registration UUID before the code is checked,
            // so this happens on failure codes too.
            SharedCache.RegisterUuid = response.Uuid;
            String message;
            var user = new User();
            switch (code)
            {
                case RegisterCode.Registered:
                    message = Strings.UserRegisterMessageOne;
                    user.Phone = request.PhoneNumber;
                    user.Name = response.Name;
                    user.Address = response.Address;
                    user.Email = response.Email;
                    user.MyRefId = response.Reference;
                    // At sign-in, RefIdTemp is also set to the server reference, since no referral
                    // code was entered.
                    user.RefIdTemp = response.Reference;
                    user.IsActive = true;
                    user.CreateTime = DateTime.Now.CurrentMillis();
                    user.Uuid = response.Uuid;
                    user.IsCheckRule = true;
                    user.LiftBanTime = DateTime.Now.CurrentMillis();
                    user.Id = UserDao.Insert(user);
                    SessionStore.User = user;
                    break;
                // This branch copies the same fields as Registered except LiftBanTime, which keeps
                // whatever value new User() gives it.
                case RegisterCode.ResendActiveCode:
                    message = Strings.UserRegisterMessageResend;
                    user.Phone = request.PhoneNumber;
                    user.Name = response.Name;
                    user.Address = response.Address;
                    user.Email = response.Email;
                    user.MyRefId = response.Reference;
                    user.RefIdTemp = response.Reference;
                    user.IsActive = true;
                    user.CreateTime = DateTime.Now.CurrentMillis();
                    user.Uuid = response.Uuid;
                    user.IsCheckRule = true;
                    // Sign-in always inserts a new row here and never updates.
                    user.Id = UserDao.Insert(user);
                    SessionStore.User = user;
                    break;
                default:
                    message = ProcessFailState(code, serverTime, response.Message);
                    break;
            }
            action?.Invoke(code, message, user);
        }



        /// <summary>
        /// Same flow as SignInComplete, with RandomKey as the UUID and extra refer, birth-date and
        /// gender fields. The failure path passes BanToDate where the register handlers pass Time.
        /// </summary>
        private static void SignInV3Complete(CustLoginV3Request request, CustLoginV3Response response, Action<RegisterCode, String, User> action)
        {
            // RandomKey replaces the cached registration UUID whatever the code, so a later
            // registration sends this value.
            SharedCache.RegisterUuid = response.RandomKey;
            String message;
            var user = new User();
            switch (response.Code)
            {
                case RegisterCode.Registered:
                    message = Strings.UserRegisterMessageOne;
                    user.Phone = request.Phone;
                    user.Name = response.Name;
                    user.Address = response.Address;
                    user.Email = response.Email;
                    user.MyRefId = response.RefId;
                    user.RefIdTemp = response.RefId;
                    user.IsActive = true;
                    user.CreateTime = DateTime.Now.CurrentMillis();
                    user.Uuid = response.RandomKey;
                    user.IsCheckRule = true;
                    user.LiftBanTime = DateTime.Now.CurrentMillis();
                    user.ReferCode = response.ReferCode;
                    user.ReferUser = response.ReferUser;
                    user.LiftBanTime = DateTime.Now.CurrentMillis();
                    user.DateOfBirth = response.DateOfBirth;
                    user.Gender = response.Gender;
                    user.Id = UserDao.Insert(user);
                    SessionStore.User = user;
                    break;
                case RegisterCode.ResendActiveCode:
                    message = Strings.UserRegisterMessageResend;
                    user.Phone = request.Phone;
                    user.Name = response.Name;
                    user.Address = response.Address;
                    user.Email = response.Email;
                    user.MyRefId = response.RefId;
                    user.RefIdTemp = response.RefId;
                    user.IsActive = true;
                    user.CreateTime = DateTime.Now.CurrentMillis();
                    user.Uuid = response.RandomKey;
                    user.IsCheckRule = true;
                    user.ReferCode = response.ReferCode;
                    user.ReferUser = response.ReferUser;
                    user.DateOfBirth = response.DateOfBirth;
                    user.Gender = response.Gender;
                    user.Id = UserDao.Insert(user);
                    SessionStore.User = user;
                    break;
                default:
                    message = ProcessFailState(response.Code, response.BanToDate, response.Message);
                    break;
            }
            action?.Invoke(response.Code, message, user);
        }

        #endregion Completed

        #region Utils

        /// <summary>
        /// Returns true when time is zero or negative. ProcessFailState appends a formatted
        /// duration only when this is false.
        /// </summary>
        private static bool IsBan(long time)
        {
            return time <= 0;
        }

        /// <summary>
        /// Turns a non-success code into a user-facing message. For time-based codes, a positive
        /// serverTime adds a duration from RegisterUtils.ConvertRuleViolenceTime; for example, 0
        /// gives UserRegisterMessageFour on its own.
        /// </summary>
        private static string ProcessFailState(RegisterCode code, long serverTime, string serverMsg)
        {
            switch (code)
            {
                case RegisterCode.NotSetRefer:
                    return (!IsBan(serverTime))
                        ? Strings.UserRegisterMessageFour + " " +
                          RegisterUtils.ConvertRuleViolenceTime(serverTime)
                        : Strings.UserRegisterMessageFour;
                // The V3 variant of the missing-referral code produces exactly the same message as
                // NotSetRefer.
                case RegisterCode.NotSetReferV3:
                    return (!IsBan(serverTime))
                        ? Strings.UserRegisterMessageFour + " " +
                          RegisterUtils.ConvertRuleViolenceTime(serverTime)
                        : Strings.UserRegisterMessageFour;

                case RegisterCode.NeedUpdateVersion:
                    return Strings.UserRegisterMessageFive;

                case RegisterCode.MethodNotSupport:
                    return Strings.UserRegisterMessageSix;

                case RegisterCode.UpdateGender:
                    return Strings.UserRegisterMessageSevent;

                // A non-empty server message wins. Otherwise the hotline from configuration is
                // formatted into UserCreateMessageEight.
                case RegisterCode.UpdateGenderV3:
                    if (!string.IsNullOrEmpty(serverMsg))
                    {
                        return serverMsg;
                    }
                    return string.Format(Strings.UserCreateMessageEight, ConfigParam.GetString("FEEDBACK_HOTLINE"));

                // With a positive time the duration is inserted into UserCreateMessageNineSub
                // through Formats; otherwise the plain blocked message is shown.
                case RegisterCode.Blocked:
                    return (!IsBan(serverTime))
                        ? Strings.UserCreateMessageNineSub.Formats(
                            RegisterUtils.ConvertRuleViolenceTime(serverTime))
                        : Strings.UserCreateMessageNine;

                case RegisterCode.InvalidRefer:
                    return Strings.WrongReferenceCode;

                case RegisterCode.NotExistPhone:
                    return Strings.UserRegisterNotExistPhone;

                // Any other code, including one this switch does not list, gets the generic
                // unknown-code message.
                default:
                    return Strings.RegisterCodeUnknown;
            }
        }

        #endregion Utils



        /// <summary>
        /// Copies the V6 request field by field into a V5 request so that RegisterCompleteV5 can
        /// read it. Language is read from the current culture at conversion time, not copied.
        /// </summary>
        public static RegisterV5Request ConvertRequest6To5(RegisterV6Request request)
        {
            return new RegisterV5Request()
            {
                Language = Convert.ToInt16(LanguageCultureUtils.LanguageNumber),
                Phone = request.Phone,
                Name = request.Name,
                Email = request.Email,
                Reference = request.Reference,
                DateOfBirth = request.DateOfBirth,
                Gender = request.Gender,
                ActionCommandType = request.ActionCommandType,
                Uuid = request.Uuid,
                Model = request.Model,
                Manufacture = request.Manufacture,
                VersionRelease = request.VersionRelease,
                NetworkOperatorName = request.NetworkOperatorName,
                Device = request.Device,
                Imei = request.Imei,
                CountryCode = request.CountryCode,
                Address = request.Address,
                Password = request.Password,
                DontRegisterAccountExist = request.DontRegisterAccountExist
            };
        }

        /// <summary>
        /// Copies only the listed fields, so any other RegisterV5Response property keeps its
        /// default value.
        /// </summary>
        public static RegisterV5Response ConvertResponse6To5(RegisterV6Response response)
        {
            return new RegisterV5Response()
            {
                Code = response.Code,
                ReferUser = response.ReferUser,
                ReferCode = response.ReferCode,
                ReferCodeStatus = response.ReferCodeStatus,
                Message = response.Message,
                Time = response.Time,
                RefId = response.RefId,
                ActiveCode = response.ActiveCode,
                BlockCompanies = response.BlockCompanies,
                CodeActive = response.CodeActive,
                FavoriteCompanies = response.FavoriteCompanies
            };
        }
    }
}
