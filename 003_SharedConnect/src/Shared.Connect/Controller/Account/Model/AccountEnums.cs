/*
 * Account codes: gender, referral-code status, registration results and the call status of an
 * account request.
 */
namespace Shared.Connect.Controller.Account.Model
{
    public enum GenderType
    {
        None = 0,
        Male = 1,
        Female = 2,
        Other = 3,
        /// <summary>
        /// NotEnter equals None (0), and OtherGender equals Other (3).
        /// </summary>
        NotEnter = 0,
        OtherGender = 3,
    }

    public enum ReferCodeStatus
    {
        /// <summary>
        /// Invited is the zero default.
        /// </summary>
        Invited = 0,
        Verifying = 1,
        Verified = 2,
        Rejected = 3,
        Locked = 4,
    }

    public enum RegisterCode
    {
        /// <summary>
        /// Forward references: Success and RequestOtp equal Registered (2), PhoneNotRegister equals
        /// NotExistPhone (8), and InvalidOtp and ReSendSms equal ResendActiveCode (12); 7, 9, 10
        /// and 11 have no name.
        /// </summary>
        Success = Registered,
        SigIn = 1,
        Registered = 2,
        UserExist = 3,
        UserNoExist = 4,
        AccountExisted = 5,
        Existed = 6,
        PhoneNotRegister = NotExistPhone,
        NotExistPhone = 8,
        RequestOtp = Registered,
        InvalidOtp = ResendActiveCode,
        ReSendSms = ResendActiveCode,
        ResendActiveCode = 12,
        SignUpSuccessPleaseSignIn = 13,
        UserLoginInfo = 14,
        UpdateProfileSuccessfully = 15,
        UpdateAndVerifyProfileSuccessfully = 16,
        AlreadyHaveRefCode = 17,
        Success_Already_Have_Refer_Code = 18,
        PhoneNumberHasReferCode = 19,
        NotSetRefer = 20,
        NotSetReferV3 = 21,
        InvalidRefer = 22,
        NotDuplicateValidate = 23,
        DuplicateReValidate = 24,
        UpdateGender = 25,
        UpdateGenderV3 = 26,
        NeedUpdateVersion = 27,
        MethodNotSupport = 28,
        Blocked = 29,
    }

    public enum StatusCallApi
    {
        Create = 0,
        RegisterAssciate = 1,
    }
}
