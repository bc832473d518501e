/*
 * Exposes the app's user-facing texts as static read-only properties of Strings, a subclass of
 * ResValue. Most properties return the matching MultiLingualStrings resource entry. Each property
 * is evaluated on every read, so nothing is cached and the text follows the resource culture in
 * effect at that moment. Some properties go through GetString with a literal key:
 * GetMultiLanguageString chooses the text from that key and the resource fallback, and any
 * "[AppName]" placeholder is then replaced with CoreStore.Current.AppName. Others pass the
 * resource text through StringResourceUtils helpers, and multi-line texts go through GetStrings
 * with one literal array per language. Log folder and log file naming also live here, built from
 * Get and the running platform.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Language;
using Xamarin.Forms;

namespace Shared.Core.Resources {
    public partial class Strings : ResValue {
        /// <summary>
        /// Builds the log folder name from three parts joined with underscores: the fixed prefix,
        /// the value Get returns for the key "LogFolder" (with "SDriver" as its fallback argument),
        /// and Xamarin.Forms' Device.RuntimePlatform. For example, if Get yields "SDriver" on
        /// Android, the result is "Driver_SDriver_Android", so each platform gets its own folder
        /// name. The name is rebuilt on every read.
        /// </summary>
        public static string LogFolder => "Driver_" + Get("LogFolder", "SDriver") + "_" + Device.RuntimePlatform;

        /// <summary>
        /// File name for a log. The fallback passed to Get is built from DateTime.Now on every
        /// read, so two reads in different minutes can give different names whenever Get returns
        /// that fallback.
        /// </summary>
        public static string LogFileName {
            get {
                // The fallback uses the local clock and puts hour and minute before day, month and
                // year. For example, 14:05 on day 03 of month 07 formats as "14_05_03_07_",
                // followed by the four-digit year and ".txt". Because the hour comes first,
                // sorting these names as text does not sort them by time.
                var str = Get("LogFileName", String.Format("{0:HH_mm_dd_MM_yyyy}.txt", DateTime.Now));
                // Turns a null from Get into an empty string, so this property never hands null to
                // its callers.
                return str == null ? "" : str;
            }
        }

        /// <summary>
        /// Unlike the plain pass-throughs below, this goes through GetString. The key "SloganName"
        /// and the resource text are handed to the multi-language lookup, and any "[AppName]" in
        /// the chosen text is replaced with the current app name.
        /// </summary>
        public static String SloganName => GetString("SloganName", MultiLingualStrings.SloganName);

        /// <summary>
        /// Plain pass-through: returns the MultiLingualStrings entry as it is. No key-based lookup
        /// and no "[AppName]" replacement happen in this class for it. Most properties below follow
        /// this same shape and are re-read from the resources on every access.
        /// </summary>
        public static String VersionName => MultiLingualStrings.VersionName;

        public static String CompanyName => MultiLingualStrings.CompanyName;

        public static String CompanyExtraInfo => MultiLingualStrings.CompanyExtraInfo;

        public static String RegisterCodeUnknown => MultiLingualStrings.RegisterCodeUnknown;

        public static String HomeScreenTitle => MultiLingualStrings.HomeScreenTitle;

        public static String HomeHistoryTitle => MultiLingualStrings.HomeHistoryTitle;

        public static String TitleDetailHistory => MultiLingualStrings.TitleDetailHistory;

        public static String HomePromotionTitle => MultiLingualStrings.HomePromotionTitle;

        public static String RechargeByOwnerCard => MultiLingualStrings.RechargeByOwnerCard;

        public static String PaymentResolveBy => MultiLingualStrings.PaymentResolveBy;

        public static String SaveQrCode => MultiLingualStrings.SaveQrCode;

        public static String NeedSupport => MultiLingualStrings.NeedSupport;

        public static String ScanQRtoRecharge => MultiLingualStrings.ScanQRtoRecharge;

        public static String AccountHolder => MultiLingualStrings.AccountHolder;

        public static String Bank => MultiLingualStrings.Bank;

        public static String HomeCardTitle => MultiLingualStrings.HomeCardTitle;

        public static String MembershipPerk => MultiLingualStrings.MembershipPerk;

        public static String MembershipPerkTitle => MultiLingualStrings.MembershipPerkTitle;

        public static String HomeFixedRoute => MultiLingualStrings.HomeFixedRoute;

        public static String HomeFixedContract => MultiLingualStrings.HomeFixedContract;

        public static String HomeFixedTruck => MultiLingualStrings.HomeFixedTruck;

        public static String HomeAlertTitle => MultiLingualStrings.HomeAlertTitle;

        public static String HomeFeedbackTitle => MultiLingualStrings.HomeFeedbackTitle;

        public static String HomeAboutTitle => MultiLingualStrings.HomeAboutTitle;

        public static String HomeHelpTitle => MultiLingualStrings.HomeHelpTitle;

        public static String HomeLanguageTitle => MultiLingualStrings.HomeLanguageTitle;

        public static String ForDeveloperTitle => MultiLingualStrings.ForDeveloperTitle;

        public static String FeedbackFail => MultiLingualStrings.FeedbackFail;

        public static String SearchAddressTitle => MultiLingualStrings.SearchAddressTitle;

        public static String SearchAddressNumber => MultiLingualStrings.SearchAddressNumber;

        public static String StatusSuccessful => MultiLingualStrings.StatusSuccessful;

        public static String StatusCancelled => MultiLingualStrings.StatusCancelled;

        public static String StatusPromotion => MultiLingualStrings.StatusPromotion;

        public static String BankAccount => MultiLingualStrings.BankAccount;

        public static String AccountInfo => MultiLingualStrings.AccountInfo;

        public static String AccountNumber => MultiLingualStrings.AccountNumber;

        public static String BankName => MultiLingualStrings.BankName;

        public static String LinkMethods => MultiLingualStrings.LinkMethods;

        public static String ATMCardOrBankAccount => MultiLingualStrings.ATMCardOrBankAccount;

        public static String AddAnotherPaymentMethod => MultiLingualStrings.AddAnotherPaymentMethod;
 
        public static String Skip => MultiLingualStrings.Skip;
        
        /// <summary>
        /// Routed through GetString with a literal key. The lookup sees the key string, not the
        /// property name, so renaming the property leaves the lookup unchanged, while editing the
        /// literal changes which entry is resolved.
        /// </summary>
        public static String AboutSubHeader => GetString("AboutSubHeader", MultiLingualStrings.AboutSubHeader);

        public static String AboutSubFooter => GetString("AboutSubFooter", MultiLingualStrings.AboutSubFooter);

        /// <summary>
        /// List-valued text. GetStrings receives the key and three literal arrays, which by their
        /// content are Vietnamese, English and Chinese, each holding five lines in matching order.
        /// GetLanguageStrings decides which lines are returned, and every returned line then gets
        /// "[AppName]" replaced. Keeping the arrays the same length and in the same line order
        /// keeps the lines aligned across languages. New arrays and a new List are built on every
        /// read.
        /// </summary>
        public static List<String> AboutContentAll =>
            GetStrings("AboutContentAll", new[] {
                "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                "Đặt lịch trước với chúng tôi cho chuyến đi của bạn hoàn hảo hơn.",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
            }, new[] {
                "High Quality Vehicle - Low Charge - Professional Service.",
                "Follow your vehicle, itinerary and estimating charge.",
                "Easily converse to the office for the best support.",
                "Reservation for the perfect trip.",
                "Store your trip history for your feedback or seeking lost stuff."
            }, new[] {"品质好-价钱便宜，合理-专业服务", "追踪路程和预估路费", "总台服务好效率快", "提前预约订车节省客户时间", "容易保留查询客户使用记录"});

        /// <summary>
        /// All three fallback arrays are empty, so the only lines this can return are those
        /// GetLanguageStrings resolves for the key "AboutTextView".
        /// </summary>
        public static List<string> AboutTextView =>
            GetStrings("AboutTextView",
                    new string[0],
                    new string[0],
                    new string[0]
            );

        public static String AboutThanks => GetString("AboutThanks", MultiLingualStrings.AboutThanks);

        public static String AboutBtnShare => MultiLingualStrings.AboutBtnShare;

        public static String Waiting => MultiLingualStrings.Waiting;

        public static String SyncWaiting => MultiLingualStrings.SyncWaiting;

        public static String AboutBtnRate => MultiLingualStrings.AboutBtnRate;

        public static String AboutCopyright  => GetString("AboutCopyright", MultiLingualStrings.AboutCopyright);

        public static String BtnCall => MultiLingualStrings.BtnCall;

        public static String ConfirmBtnCall => MultiLingualStrings.ConfirmBtnCall;

        public static String BtnCallDriver => MultiLingualStrings.BtnCallDriver;

        public static String BtnCallDriver2 => MultiLingualStrings.BtnCallDriver2;

        public static String BtnRetry => MultiLingualStrings.BtnRetry;

        public static String BtnBookAgain => MultiLingualStrings.BtnBookAgain;

        public static String BtnCancel => MultiLingualStrings.BtnCancel;

        public static String BtnOut => MultiLingualStrings.BtnOut;

        public static String BtnClose => MultiLingualStrings.BtnClose;

        public static String BtnComplete => MultiLingualStrings.BtnComplete;

        public static String BtnBookLater => MultiLingualStrings.BtnBookLater;

        public static String BtnNewBook => MultiLingualStrings.BtnNewBook;

        public static String CallOperator => MultiLingualStrings.CallOperator;

        public static String BtnSee => MultiLingualStrings.BtnSee;

        public static String BtnRecharge => MultiLingualStrings.BtnRecharge;

        public static String BtnBookOtherCompany => MultiLingualStrings.BtnBookOtherCompany;

        public static String BtnBookFavoriteCompany => MultiLingualStrings.BtnBookFavoriteCompany;

        public static String BtnBookSelectedCompany => MultiLingualStrings.BtnBookSelectedCompany;

        public static String DialogConfirmMeetcar => MultiLingualStrings.DialogConfirmMeetcar;

        public static String DialogConfirmMeetCarYes => MultiLingualStrings.DialogConfirmMeetCarYes;
        
        public static String DialogRateTitle => MultiLingualStrings.DialogRateTitle;

        public static String AskRatingLabel => MultiLingualStrings.AskRatingLabel;

        public static String AskRatingLabelNot5Stars => MultiLingualStrings.AskRatingLabelNot5Stars;

        public static String RatingCommentPlaceholder => MultiLingualStrings.RatingCommentPlaceholder;

        public static String NotEnoughBalance => MultiLingualStrings.NotEnoughBalance;

        public static String DialogRateWattingTitle => MultiLingualStrings.DialogRateWattingTitle;

        public static String DialogRateDriverName => MultiLingualStrings.DialogRateDriverName;

        public static String DialogRateContent => MultiLingualStrings.DialogRateContent;

        public static String DialogRateQuality => MultiLingualStrings.DialogRateQuality;
        
        public static String DialogRateContentNull => MultiLingualStrings.DialogRateContentNull;
        
        public static String DialogRateContentEmpty => MultiLingualStrings.DialogRateContentEmpty;
        
        public static String DialogRateSendSuccess => MultiLingualStrings.DialogRateSendSuccess;
        
        public static String DialogRateSendFail => MultiLingualStrings.DialogRateSendFail;

        public static String DialogRateContentNote => MultiLingualStrings.DialogRateContentNote;

        public static String PleaseSpecifyReason => MultiLingualStrings.PleaseSpecifyReason;

        public static String PleaseSpecifyReason2 => MultiLingualStrings.PleaseSpecifyReason2;

        public static String Rating5Stars => MultiLingualStrings.Rating5Stars;

        public static String Rating4Stars => MultiLingualStrings.Rating4Stars;

        public static String Rating3Stars => MultiLingualStrings.Rating3Stars;

        public static String Rating1Stars => MultiLingualStrings.Rating1Stars;

        public static String DialogRateListTitle => MultiLingualStrings.DialogRateListTitle;
        
        public static String DialogRateSentBtn => MultiLingualStrings.DialogRateSentBtn;

        public static String BookingShareBtn => MultiLingualStrings.BookingShareBtn;

        public static String BookButtonNew => MultiLingualStrings.BookButtonNew;

        public static String TitleMarkerCenterNoCar => MultiLingualStrings.TitleMarkerCenterNoCar;

        public static String BookButtonMeetCar =>  MultiLingualStrings.BookButtonMeetCar;
       
        public static String Alert => MultiLingualStrings.Alert;

        public static String Notify => MultiLingualStrings.Notify;

        public static String DriverCancelOrderFormatStr => MultiLingualStrings.DriverCancelOrderFormatStr;

        public static String FeatureIsBeingDeveloped => MultiLingualStrings.FeatureIsBeingDeveloped;

        public static String SilverMember => MultiLingualStrings.SilverMember;

        public static String GoldMember => MultiLingualStrings.GoldMember;

        public static String Silver => MultiLingualStrings.Silver;

        public static String Gold => MultiLingualStrings.Gold;

        public static String Platinum => MultiLingualStrings.Platinum;

        public static String RankSilver => MultiLingualStrings.RankSilver;

        public static String RankGold => MultiLingualStrings.RankGold;

        public static String RankPlatinum => MultiLingualStrings.RankPlatinum;

        public static String NotHaveCardFeatureYet => MultiLingualStrings.NotHaveCardFeatureYet;

        public static String RubyMember => MultiLingualStrings.RubyMember;

        public static String Bronze => MultiLingualStrings.Bronze;

        public static String NoUtility => MultiLingualStrings.NoUtility;

        public static String ReferenceCodeHint => MultiLingualStrings.ReferenceCodeHint;

        public static String DiscountMoney => MultiLingualStrings.DiscountMoney;

        public static String UpdateGoogleService => MultiLingualStrings.UpdateGoogleService;

        public static String ThankYouTitle => MultiLingualStrings.ThankYouTitle;
        public static String ThankYou => MultiLingualStrings.ThankYou; 

        public static String MyActivities => MultiLingualStrings.MyActivities;

        public static String ThankYouContent => MultiLingualStrings.ThankYouContent;

        public static String UpdateSoftware => MultiLingualStrings.UpdateSoftware;

        public static String UpdatingSoftware => MultiLingualStrings.UpdatingSoftware;

        public static String UpdatingSoftwareStart => MultiLingualStrings.UpdatingSoftwareStart;

        public static String UpdatingSoftwareEnd => MultiLingualStrings.UpdatingSoftwareEnd;

        public static String GpsNotEnabled => MultiLingualStrings.GpsNotEnabled; 

        public static String GpsNetworkNotGetLocation => MultiLingualStrings.GpsNetworkNotGetLocation;

        public static String PleaseEnterLocationName => MultiLingualStrings.PleaseEnterLocationName;
        public static String PleaseEnterAddress => MultiLingualStrings.PleaseEnterAddress;

        public static String WaitingNotificationConnectedGps => MultiLingualStrings.WaitingNotificationConnectedGps;

        public static String AddressLoadding => MultiLingualStrings.AddressLoadding;

        public static String SrcAddressDisplay => MultiLingualStrings.SrcAddressDisplay;

        public static String OutOfWorkingTime => MultiLingualStrings.OutOfWorkingTime;

        public static String NoAddress => MultiLingualStrings.NoAddress;

        public static String AddFavoritePointFailt => MultiLingualStrings.AddFavoritePointFailt;

        public static String DeleteHistoryPointFailt => MultiLingualStrings.DeleteHistoryPointFailt;

        public static String DeviceNotInternetConnection => MultiLingualStrings.DeviceNotInternetConnection;

        public static String NoSearchResult => MultiLingualStrings.NoSearchResult;

        public static String ConfirmNotNetwork => MultiLingualStrings.ConfirmNotNetwork;

        public static String NotConnectedServer => MultiLingualStrings.NotConnectedServer; 

        public static String ConnectedServerTimeOut => MultiLingualStrings.ConnectedServerTimeOut;

        public static String DialogWaitingTitle => MultiLingualStrings.DialogWaitingTitle;

        public static String NotConnectedServerRetryBook => MultiLingualStrings.NotConnectedServerRetryBook;

        public static String NoPhoneNumber => MultiLingualStrings.NoPhoneNumber;

        public static String PhoneNumber => MultiLingualStrings.PhoneNumber;

        public static String TermOfUsed => MultiLingualStrings.TermOfUsed;

        public static String TermAndPolicy => MultiLingualStrings.TermAndPolicy;

        public static String DetailPromotionTitle => MultiLingualStrings.DetailPromotionTitle;

        public static String BookingLimosine => MultiLingualStrings.BookingLimosine;

        public static String UserProfileBack => MultiLingualStrings.UserProfileBack;

        public static String AccountsUserDefault => MultiLingualStrings.AccountsUserDefault;

        public static String AccountsUserProfile => MultiLingualStrings.AccountsUserProfile;

        public static String UserNameDefault => MultiLingualStrings.UserNameDefault;

        public static String UserNameDefaultRequired => MultiLingualStrings.UserNameDefaultRequired;
        
        public static String UserEmailDefault => MultiLingualStrings.UserEmailDefault;

        public static String UserDateOfBirthDefault => MultiLingualStrings.UserDateOfBirthDefault;

        public static String UserDateOfBirthRequired => MultiLingualStrings.UserDateOfBirthRequired;

        public static String UserEmailDefaultRequired => MultiLingualStrings.UserEmailDefaultRequired;

        public static String UserAddressDefaultRequired => MultiLingualStrings.UserAddressDefaultRequired;

        public static String UserAddressDefault => MultiLingualStrings.UserAddressDefault;

        public static String UserRefcodeDefault => MultiLingualStrings.UserRefcodeDefault;

        public static String UserRefcodeDefaultOfOther => MultiLingualStrings.UserRefcodeDefaultOfOther;

        public static String UserRefNameDefaultOfOther => MultiLingualStrings.UserRefNameDefaultOfOther;

        /// <summary>
        /// First of the properties that pass the resource text through
        /// StringResourceUtils.GetResourceReplace instead of GetString. No key is given, so the
        /// key-based lookup used by GetString plays no part here.
        /// </summary>
        public static String UserRefcodeDefaultApp => StringResourceUtils.GetResourceReplace(MultiLingualStrings.UserRefcodeDefaultApp);

        public static String UserRefcodeHint => MultiLingualStrings.UserRefcodeHint;

        public static String IntroduceCodeHint => MultiLingualStrings.IntroduceCodeHint;

        public static String AccountsTermOfUsed => MultiLingualStrings.AccountsTermOfUsed;

        public static String AccountsTermOfUsedLink => MultiLingualStrings.AccountsTermOfUsedLink;

        public static String AccountsUserHintPhone => MultiLingualStrings.AccountsUserHintPhone;

        public static String AccountsUserHintName => MultiLingualStrings.AccountsUserHintName;

        /// <summary>
        /// The salutations go through GetString with the keys "Mr" and "Mrs", so each can be
        /// resolved by key. OtherGender below stays a plain resource read.
        /// </summary>
        public static String Mr => GetString("Mr", MultiLingualStrings.Mr);

        public static String Mrs => GetString("Mrs", MultiLingualStrings.Mrs);
        
        public static String OtherGender => MultiLingualStrings.OtherGender;
        
        public static String AccountsUserHintEmail => MultiLingualStrings.AccountsUserHintEmail; 

        public static String AccountsUserHintNameRequire => MultiLingualStrings.AccountsUserHintNameRequire; 

        public static String AccountsUserHintEmailRequire => MultiLingualStrings.AccountsUserHintEmailRequire; 

        public static String UserRegisterTitle => MultiLingualStrings.UserRegisterTitle;

        public static String UserSignUpWhenAcountExisted => MultiLingualStrings.UserSignUpWhenAcountExisted; 

        public static String UserSignInTitleSupport => MultiLingualStrings.UserSignInTitleSupport;

        /// <summary>
        /// The sign-in title resolves through GetString, while the neighbouring sign-in texts read
        /// the resource directly. Only this one gets "[AppName]" replacement in this class.
        /// </summary>
        public static String UserSignInTitle => GetString("UserSignInTitle", MultiLingualStrings.UserSignInTitle);

        public static String UserSignInIntro => MultiLingualStrings.UserSignInIntro;

        public static String UserSignInIntroiOS => MultiLingualStrings.UserSignInIntroiOS;

        public static String UserVerifyTitle => MultiLingualStrings.UserVerifyTitle;

        public static String AccountsUserVerifyCode => MultiLingualStrings.AccountsUserVerifyCode;

        public static String AccountsUserPassword => MultiLingualStrings.AccountsUserPassword;

        public static String AccountsUserPasswordStatus => MultiLingualStrings.AccountsUserPasswordStatus;

        public static String AccountsUserActiveOk => MultiLingualStrings.AccountsUserActiveOk;

        public static String AccountsUserActiveTry => MultiLingualStrings.AccountsUserActiveTry;

        public static String UserProfileTitle => MultiLingualStrings.UserProfileTitle;

        public static String UserProfileInfoEmail => MultiLingualStrings.UserProfileInfoEmail;

        public static String UserProfileInfoPass => MultiLingualStrings.UserProfileInfoPass;

        public static String UserProfileInfoPhone => MultiLingualStrings.UserProfileInfoPhone;

        public static String UserProfileInfoPhoneHint => MultiLingualStrings.UserProfileInfoPhoneHint;

        public static String UserProfileManagerHintPass => MultiLingualStrings.UserProfileManagerHintPass;

        public static String UserProfileManagerHintEmail => MultiLingualStrings.UserProfileManagerHintEmail;

        public static String UserProfileManagerLogout => MultiLingualStrings.UserProfileManagerLogout;

        public static String UserProfileManagerDelete => MultiLingualStrings.UserProfileManagerDelete;

        public static String UserProfileManagerLogoutAlert => MultiLingualStrings.UserProfileManagerLogoutAlert;

        public static String UserProfileManagerDeleteAlert => MultiLingualStrings.UserProfileManagerDeleteAlert;

        public static String ManagerSelecterAvatar => MultiLingualStrings.ManagerSelecterAvatar;

        public static String ManagerSelecterAlbum => MultiLingualStrings.ManagerSelecterAlbum;

        public static String ManagerSelecterCamera => MultiLingualStrings.ManagerSelecterCamera;

        public static String UserVerifyTryBtn => MultiLingualStrings.UserVerifyTryBtn;

        public static String UserVerifyTryBtnTime => MultiLingualStrings.UserVerifyTryBtnTime;

        public static String IfNotReceiveOTP => MultiLingualStrings.IfNotReceiveOTP;

        public static String OTPCode => MultiLingualStrings.OTPCode;

        public static String ResendOTP => MultiLingualStrings.ResendOTP;

        public static String AccountsUserActiveHasCode => MultiLingualStrings.AccountsUserActiveHasCode;

        public static String AccountsUserActiveCancel => MultiLingualStrings.AccountsUserActiveCancel;

        public static String ProfileDriverBlockedBtn => MultiLingualStrings.ProfileDriverBlockedBtn;

        public static String EstimateAlertByGarlaRen => MultiLingualStrings.EstimateAlertByGarlaRen;

        public static String BookTaxiTitle => MultiLingualStrings.BookTaxiTitle;

        public static String BookConfirmTitle => MultiLingualStrings.BookConfirmTitle;

        /// <summary>
        /// Uses GetString with the key "BookTaxiBtn". BookFastBtn and the other booking buttons
        /// nearby are plain resource reads.
        /// </summary>
        public static String BookTaxiBtn => GetString("BookTaxiBtn", MultiLingualStrings.BookTaxiBtn);

        public static String BookFastBtn => MultiLingualStrings.BookFastBtn;

        public static String BookTaxiConfirm => MultiLingualStrings.BookTaxiConfirm;

        public static String BookAddress => MultiLingualStrings.BookAddress;

        public static String BookAddressNull => MultiLingualStrings.BookAddressNull;

        public static String BookPolylineNull => MultiLingualStrings.BookPolylineNull;

        public static String BookAddressFrom => MultiLingualStrings.BookAddressFrom;

        public static String BookAddressTo => MultiLingualStrings.BookAddressTo;

        public static String BookAddressFromEmpty => MultiLingualStrings.BookAddressFromEmpty;

        public static String BookAddressToEmpty => MultiLingualStrings.BookAddressToEmpty;

        public static String BookNotSupportTop => MultiLingualStrings.BookNotSupportTop;

        public static String BookNotSupportBottom => MultiLingualStrings.BookNotSupportBottom;

        public static String BookCheckAllowCall => MultiLingualStrings.BookCheckAllowCall; 

        public static String BookAddressReselectA => MultiLingualStrings.BookAddressReselectA;

        public static String BookAddressReselectB => MultiLingualStrings.BookAddressReselectB;

        public static String SavePoint => MultiLingualStrings.SavePoint;

        public static String EnterLocationName => MultiLingualStrings.EnterLocationName;

        public static String BookAddressToAirport => MultiLingualStrings.BookAddressToAirport;

        public static String BookEstimationInfo => MultiLingualStrings.BookEstimationInfo;

        public static String BookTaxiReturn => MultiLingualStrings.BookTaxiReturn;

        public static String CartypeInnerCityTab => MultiLingualStrings.CartypeInnerCityTab;

        public static String CartypeCarTab => MultiLingualStrings.CartypeCarTab;

        public static String BookCompanyTitle => MultiLingualStrings.BookCompanyTitle;

        public static String BookCompanyFavorites => MultiLingualStrings.BookCompanyFavorites;

        public static String BookCompanyTaxiFavorites => MultiLingualStrings.BookCompanyTaxiFavorites; 

        public static String BookCompanyTaxiSelectAllFavorites => MultiLingualStrings.BookCompanyTaxiSelectAllFavorites;

        public static String BookCompanyTaxiSelectOneFavorites => MultiLingualStrings.BookCompanyTaxiSelectOneFavorites;

        public static String BookCompanyPromotionState => MultiLingualStrings.BookCompanyPromotionState;

        public static String BookCompanyTitleLike => MultiLingualStrings.BookCompanyTitleLike;

        public static String BookCompanyTitleNormal => MultiLingualStrings.BookCompanyTitleNormal;

        public static String BookCompanyFoundOptionTitle => MultiLingualStrings.BookCompanyFoundOptionTitle;

        public static String BookCompanyFoundOption1 => MultiLingualStrings.BookCompanyFoundOption1;

        public static String BookCompanyFoundOption2 => MultiLingualStrings.BookCompanyFoundOption2;

        public static String BookCompanyFoundAlert => MultiLingualStrings.BookCompanyFoundAlert;

        public static String BookCompanyLike => MultiLingualStrings.BookCompanyLike;

        public static String BookCompanyBlock => MultiLingualStrings.BookCompanyBlock;

        public static String TaxiProceedingMenuTitle => MultiLingualStrings.TaxiProceedingMenuTitle;

        public static String BookReceiveTaxiCompany => MultiLingualStrings.BookReceiveTaxiCompany;

        public static String BookCancelDes => MultiLingualStrings.BookCancelDes;

        public static String BookCancelDes2 => MultiLingualStrings.BookCancelDes2;

        public static String BookDatepickerAlert => MultiLingualStrings.BookDatepickerAlert;

        public static String BookCreateUserAlert => MultiLingualStrings.BookCreateUserAlert;

        public static String BookConfirmNetworkError => MultiLingualStrings.BookConfirmNetworkError;

        public static String BookTimeTitle => MultiLingualStrings.BookTimeTitle;

        public static String BookDateTitle => MultiLingualStrings.BookDateTitle;

        public static String BookNotesTitle => MultiLingualStrings.BookNotesTitle;

        public static String NoteIsRequired => MultiLingualStrings.NoteIsRequired; 

        public static String BookNotesHint => MultiLingualStrings.BookNotesHint;

        public static String BookNoteInput => MultiLingualStrings.BookNoteInput;

        public static String BookNoteExample => MultiLingualStrings.BookNoteExample;

        public static String BookNotesHintInput => MultiLingualStrings.BookNotesHintInput;

        public static String ConfirmSrcAddressLabel => MultiLingualStrings.ConfirmSrcAddressLabel;

        public static String BookNotesDescription => MultiLingualStrings.BookNotesDescription;

        public static String BookScheduleTitle => MultiLingualStrings.BookScheduleTitle;

        public static String BookAlarmWaitingTitle => MultiLingualStrings.BookAlarmWaitingTitle;

        public static String BookAlarmCancelTitle => MultiLingualStrings.BookAlarmCancelTitle;

        public static String Canceled => MultiLingualStrings.Canceled;

        /// <summary>
        /// Resource text passed through GetResourceReplace before it is returned. Like every
        /// property here, it is recomputed on each read.
        /// </summary>
        public static String BookConfirmScheduleAlert => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookConfirmScheduleAlert);

        public static String BookConfirmCancelScheduleBook => MultiLingualStrings.BookConfirmCancelScheduleBook;

        public static String BookConfirmScheduleCancel => MultiLingualStrings.BookConfirmScheduleCancel;

        public static String BookScheduleCancelBtn => MultiLingualStrings.BookScheduleCancelBtn;

        public static String BookScheduleShowBtn => MultiLingualStrings.BookScheduleShowBtn;
        
        /// <summary>
        /// The promotion confirmation goes through GetString, so "[AppName]" in it is replaced. An
        /// empty or whitespace-only text comes back unchanged.
        /// </summary>
        public static String BookConfirmPromotion => GetString("BookConfirmPromotion", MultiLingualStrings.BookConfirmPromotion);

        public static String BookTaxiPromotionDescription => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookTaxiPromotionDescription);

        public static String BookTaxiCompaniesBookItem => MultiLingualStrings.BookTaxiCompaniesBookItem;

        public static String BookConfirmScheduleButton => MultiLingualStrings.BookConfirmScheduleButton;

        public static String BookConfirmScheduleCancelButton => MultiLingualStrings.BookConfirmScheduleCancelButton;

        public static String BookConfirmScheduleCurrentDay => MultiLingualStrings.BookConfirmScheduleCurrentDay;

        public static String BookConfirmCartypeNotDetermine => MultiLingualStrings.BookConfirmCartypeNotDetermine;

        public static String BookCarinfoPriceOpen => MultiLingualStrings.BookCarinfoPriceOpen;

        public static String BookCar => MultiLingualStrings.BookCar;

        public static String BookCarinfoPriceOpenBike => MultiLingualStrings.BookCarinfoPriceOpenBike;

        public static String BookCarinfoPriceOpenDetail => MultiLingualStrings.BookCarinfoPriceOpenDetail;

        public static String BookCarinfoPriceStepTwo => MultiLingualStrings.BookCarinfoPriceStepTwo; 
        
        public static String BookCarinfoPriceStepNextFrom => MultiLingualStrings.BookCarinfoPriceStepNextFrom; 

        public static String BookCarinfoPriceStepNextTo => MultiLingualStrings.BookCarinfoPriceStepNextTo; 

        public static String BookCarinfoPricePercent => MultiLingualStrings.BookCarinfoPricePercent; 

        public static String BookCarinfoPriceDistance => MultiLingualStrings.BookCarinfoPriceDistance; 

        public static String BookCarinfoPriceWait => MultiLingualStrings.BookCarinfoPriceWait; 

        public static String BookNotSupportAre => MultiLingualStrings.BookNotSupportAre;

        public static String BookReceiveTaxiNote2 => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookReceiveTaxiNote2);

        public static String BookReceiveTaxiNote3 => MultiLingualStrings.BookReceiveTaxiNote3;

        public static String BookReceiveTaxiTimeout => MultiLingualStrings.BookReceiveTaxiTimeout;

        public static String BookReceiveTaxiNotRelogin => MultiLingualStrings.BookReceiveTaxiNotRelogin;

        public static String PassHint => MultiLingualStrings.PassHint;

        public static String BookConnectToServerInstability => MultiLingualStrings.BookConnectToServerInstability;

        public static String BookEnableNetwork => MultiLingualStrings.BookEnableNetwork;

        public static String BookReloginTaxiTimeout => MultiLingualStrings.BookReloginTaxiTimeout;

        public static String BookTaxiNotNetwork => MultiLingualStrings.BookTaxiNotNetwork;

        public static String BookSearchBaAddress => MultiLingualStrings.BookSearchBaAddress;

        public static String BookSearchRecentAddress => MultiLingualStrings.BookSearchRecentAddress;

        public static String BookSearchGoogleInput => MultiLingualStrings.BookSearchGoogleInput; 

        public static String BookSearchRecentAlert => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookSearchRecentAlert);

        public static String BookSearchGoogleAlert => MultiLingualStrings.BookSearchGoogleAlert; 

        public static String BookSearchGoogleError => MultiLingualStrings.BookSearchGoogleError;

        public static String BookSearchGoogleAuto => MultiLingualStrings.BookSearchGoogleAuto;

        public static String BookSearchGoogleGpsNotEnable => MultiLingualStrings.BookSearchGoogleGpsNotEnable;

        public static String BookSelectedAddressBtn => MultiLingualStrings.BookSelectedAddressBtn;

        /// <summary>
        /// Only the destination button uses GetString; BookSelectedAddressBtn above reads the
        /// resource directly.
        /// </summary>
        public static String BookSelectedAddressToBtn => GetString("BookSelectedAddressToBtn", MultiLingualStrings.BookSelectedAddressToBtn);

        public static String BookSearchLatLngPoint => MultiLingualStrings.BookSearchLatLngPoint;

        public static String SearchBarHit => MultiLingualStrings.SearchBarHit;

        public static String BookComfirmDistance => MultiLingualStrings.BookComfirmDistance; 

        public static String BookComfirmMinuteLable => MultiLingualStrings.BookComfirmMinuteLable;

        public static String BookStepOptionBtn => MultiLingualStrings.BookStepOptionBtn;

        public static String BookInviteSubtitle => MultiLingualStrings.BookInviteSubtitle;

        public static String BookCarinfoSubtitle => MultiLingualStrings.BookCarinfoSubtitle;

        public static String DriverCancelBooking => MultiLingualStrings.DriverCancelBooking;

        public static String BookInviteUserCancel => MultiLingualStrings.BookInviteUserCancel;

        public static String BookCarInfoDescription => MultiLingualStrings.BookCarInfoDescription;

        public static String BookCarInfoDescriptionContract => MultiLingualStrings.BookCarInfoDescriptionContract;

        public static String BookInviteDescription => MultiLingualStrings.BookInviteDescription;

        public static String BookInviteDescriptionOrderNotBookAgain => MultiLingualStrings.BookInviteDescriptionOrderNotBookAgain;

        public static String BookCaughtUserDescriptionContract => MultiLingualStrings.BookCaughtUserDescriptionContract;

        public static String BookCaughtUserDescription => MultiLingualStrings.BookCaughtUserDescription;

        public static String BookMeetCarConfirm => MultiLingualStrings.BookMeetCarConfirm;

        public static String BookCancelBtn => MultiLingualStrings.BookCancelBtn;

        public static String BookCancelBtnSuccess => MultiLingualStrings.BookCancelBtnSuccess;

        public static String BookInviteMeetCarBtn => MultiLingualStrings.BookInviteMeetCarBtn;

        public static String BookAlertCaughtUserNotDriverInfo => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookAlertCaughtUserNotDriverInfo);

        public static String BookDoneSuccessful => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookDoneSuccessful);

        /// <summary>
        /// Each literal is built before GetStrings runs. The interpolations and concatenations read
        /// AppName right away, so CoreStore.Current must be set whenever this property is read. The
        /// five arrays are ordered Vietnamese, English, Chinese, Japanese and Korean, the same
        /// order as the five LanguageXxLabel properties further down, and each holds one line.
        /// Because the name is already inserted, GetStrings' "[AppName]" pass finds no placeholder
        /// in these literals.
        /// </summary>
        public static List<string> BookDoneInfoSuccessful =>
            GetStrings("BookDoneInfoSuccessful",
                new[] {
                    $"Cảm ơn quý khách đã tin dùng dịch vụ {AppName}, Chúc quý khách có một chuyến đi an toàn."
                },
                new[] {
                    $"Thank you for trusting {AppName} service, wish you a safe trip."
                },
                new[] {
                    "感谢您信任" + AppName + "服务，祝您旅途愉快"
                }, new[] {
                    AppName + " サービスをご利用いただきありがとうございます。安全なご旅行をお祈りいたします。"
                }, new[] {
                    AppName + " 서비스를 신뢰해 주셔서 감사합니다. 안전한 여행 되시길 바랍니다."
                }
            );

        public static String BookOperatorCancelWrong => MultiLingualStrings.BookOperatorCancelWrong;

        public static String BookDriverCancel => MultiLingualStrings.BookDriverCancel;

        public static String BookDriverReLoginFail => MultiLingualStrings.BookDriverReLoginFail;

        public static String ReLoginFailOperatorCancelNotCarInfo => GetString("ReLoginFailOperatorCancelNotCarInfo", MultiLingualStrings.ReLoginFailOperatorCancelNotCarInfo);

        public static String NoCarWithFavoriteCompany => StringResourceUtils.GetResourceReplace(MultiLingualStrings.NoCarWithFavoriteCompany);

        public static String TaxiBackTaxi => MultiLingualStrings.TaxiBackTaxi;

        public static String TaxiBackTimeWaiting => MultiLingualStrings.TaxiBackTimeWaiting;

        public static String TaxiBackAToB => MultiLingualStrings.TaxiBackAToB;

        public static String TaxiEstimatesAToB => MultiLingualStrings.TaxiEstimatesAToB;

        public static String CarContractAToB => MultiLingualStrings.CarContractAToB;

        public static String TaxiBackAToBSub => MultiLingualStrings.TaxiBackAToBSub;

        public static String TaxiBackMoney => MultiLingualStrings.TaxiBackMoney;

        public static String TaxiBackSale => MultiLingualStrings.TaxiBackSale;

        public static String MyDiscount => MultiLingualStrings.MyDiscount;

        public static String TaxiBackMoneyVn => MultiLingualStrings.TaxiBackMoneyVn; 

        public static String CarNumberSh => MultiLingualStrings.CarNumberSh; 

        public static String CarNumberBsx => MultiLingualStrings.CarNumberBsx; 

        public static String DistanceTitle => MultiLingualStrings.DistanceTitle;

        public static String SeatsNumber => MultiLingualStrings.SeatsNumber;

        public static String Distance => MultiLingualStrings.Distance;

        public static String Duration => MultiLingualStrings.Duration;

        public static String TrackingLog => MultiLingualStrings.TrackingLog;

        public static String CarType => MultiLingualStrings.CarType;

        public static String TaxiTitle => MultiLingualStrings.TaxiTitle;

        public static String CarTypeAll => MultiLingualStrings.CarTypeAll;

        public static String CarType4Seat => MultiLingualStrings.CarType4Seat;

        public static String CarType7Seat => MultiLingualStrings.CarType7Seat;

        public static String CarType4SeatAirport => MultiLingualStrings.CarType4SeatAirport;

        public static String CarType7SeatAirport => MultiLingualStrings.CarType7SeatAirport;

        public static String CarType4SeatLow => MultiLingualStrings.CarType4SeatLow;

        public static String CarType4SeatLarge => MultiLingualStrings.CarType4SeatLarge;

        public static String CarType7SeatSmall => MultiLingualStrings.CarType7SeatSmall;

        public static String CarTypeAuto => MultiLingualStrings.CarTypeAuto;

        public static String CarTypeAirport => MultiLingualStrings.CarTypeAirport;

        public static String CarTypeCenter => MultiLingualStrings.CarTypeCenter;

        public static String HistoryTitle => MultiLingualStrings.HistoryTitle;

        public static String HistoryTabTitle => MultiLingualStrings.HistoryTabTitle;

        public static String HistoryTabLimousineTitle => MultiLingualStrings.HistoryTabLimousineTitle;

        public static String TransactionHistory => MultiLingualStrings.TransactionHistory;

        public static String HistoryTabBook => MultiLingualStrings.HistoryTabBook; 

        public static String HistoryBookPromotion => MultiLingualStrings.HistoryBookPromotion;

        public static String HistoryBookAirport => MultiLingualStrings.HistoryBookAirport;

        public static String HistoryAddressDate => MultiLingualStrings.HistoryAddressDate;

        public static String HistoryAddressFrom => MultiLingualStrings.HistoryAddressFrom;

        public static String HistoryAddressTo => MultiLingualStrings.HistoryAddressTo;

        public static String HistoryAddressNotDefine => MultiLingualStrings.HistoryAddressNotDefine;

        public static String HistoryAddressToSmall => MultiLingualStrings.HistoryAddressToSmall;

        public static String HistoryBookTaxiShx => MultiLingualStrings.HistoryBookTaxiShx;

        public static String HistoryRetryBookAb => MultiLingualStrings.HistoryRetryBookAb;

        public static String HistoryRetryBookBa => MultiLingualStrings.HistoryRetryBookBa;

        public static String HistoryYesterday => MultiLingualStrings.HistoryYesterday; 

        public static String HistoryDaysAgo => MultiLingualStrings.HistoryDaysAgo;

        public static String HistoryHoursAgo => MultiLingualStrings.HistoryHoursAgo;

        public static String HistoryRecent => MultiLingualStrings.HistoryRecent;

        // Feedback
        public static String SFeedback => MultiLingualStrings.SFeedback;

        public static String ReportIssues => MultiLingualStrings.ReportIssues;

        public static String SFeedbackButton => MultiLingualStrings.SFeedbackButton;

        public static String SFeedbackMainTitle => MultiLingualStrings.SFeedbackMainTitle;

        /// <summary>
        /// The feedback header goes through GetResourceReplace, while most other SFeedback texts
        /// are direct resource reads.
        /// </summary>
        public static String SFeedbackTitle => StringResourceUtils.GetResourceReplace(MultiLingualStrings.SFeedbackTitle);

        public static String MainAccount => MultiLingualStrings.MainAccount;
        
        public static String SecondaryAccount => MultiLingualStrings.SecondaryAccount;
        public static String MainAccount2 => MultiLingualStrings.MainAccount2;

        public static String MainAccountBalance => MultiLingualStrings.MainAccountBalance;

        public static String PromotionAccount => MultiLingualStrings.PromotionAccount;
        
        public static String PromotionAccount2 => MultiLingualStrings.PromotionAccount2;

        public static String PromotionBalanceRemainTime => MultiLingualStrings.PromotionBalanceRemainTime;
        
        public static String PromotionRouteActionNotSupport => MultiLingualStrings.PromotionRouteActionNotSupport;
        
        public static String PromotionRouteNotFound => MultiLingualStrings.PromotionRouteNotFound;

        public static String SFeedbackContent => MultiLingualStrings.SFeedbackContent;

        public static String SFeedbackHotline => MultiLingualStrings.SFeedbackHotline;

        /// <summary>
        /// The hotline call text goes through GetString with the key "CallHotlineText".
        /// SFeedbackHotline a few properties above is a direct read.
        /// </summary>
        public static String CallHotlineText => GetString("CallHotlineText", MultiLingualStrings.CallHotlineText);

        public static String SFeedbackSend => MultiLingualStrings.SFeedbackSend;

        public static String SFeedbackNoHotline => MultiLingualStrings.SFeedbackNoHotline;

        public static String SFeedbackAddImage => MultiLingualStrings.SFeedbackAddImage;

        public static String SFeedbackSelectMode => MultiLingualStrings.SFeedbackSelectMode;

        public static String SFeedbackCameraImage => MultiLingualStrings.SFeedbackCameraImage;

        public static String SFeedbackAlbumImage => MultiLingualStrings.SFeedbackAlbumImage;

        public static String SSupport => MultiLingualStrings.SSupport;

        public static String SSupportUse => MultiLingualStrings.SSupportUse;

        public static String SSupportUseNotNetwork => MultiLingualStrings.SSupportUseNotNetwork; 

        public static String SFeedbackSendFail => MultiLingualStrings.SFeedbackSendFail; 

        public static String SRemoveAccSendFail => MultiLingualStrings.SRemoveAccSendFail;

        public static String SFeedbackSendSuccess => MultiLingualStrings.SFeedbackSendSuccess; 

        public static String SFeedbackValidateTitle => MultiLingualStrings.SFeedbackValidateTitle; 

        public static String SFeedbackValidateContent => MultiLingualStrings.SFeedbackValidateContent; 

        /// <summary>
        /// Uses StringResourceUtils.ReplaceAppName, a different helper from the GetResourceReplace
        /// used elsewhere. This is the only property in the class that calls it.
        /// </summary>
        public static String FeedbackTitle => StringResourceUtils.ReplaceAppName(MultiLingualStrings.FeedbackTitle);

        public static String FeedbackContentTitleHint => MultiLingualStrings.FeedbackContentTitleHint;

        public static String FeedbackContentHint => MultiLingualStrings.FeedbackContentHint;

        public static String FeedbackHotlineAlert => MultiLingualStrings.FeedbackHotlineAlert; 

        public static String FeedbackHotlineAlertB => MultiLingualStrings.FeedbackHotlineAlertB; 

        public static String FeedbackHotlineAlertC => MultiLingualStrings.FeedbackHotlineAlertC; 

        public static String FeedbackHotLineAlertD => MultiLingualStrings.FeedbackHotLineAlertD;

        public static String FeedbackSent => MultiLingualStrings.FeedbackSent;

        public static String FeedbackTypeSelectName => MultiLingualStrings.FeedbackTypeSelectName;

        // Help
        public static String HelpBookTaxi => MultiLingualStrings.HelpBookTaxi;

        public static String HelpCancelBook => MultiLingualStrings.HelpCancelBook;

        public static String HelpBookTaxiOneHeader => MultiLingualStrings.HelpBookTaxiOneHeader;

        public static String HelpBookTaxiOne => MultiLingualStrings.HelpBookTaxiOne;

        public static String HelpBookTaxiTwoHeader => MultiLingualStrings.HelpBookTaxiTwoHeader;

        public static String HelpBookTaxiTwo => MultiLingualStrings.HelpBookTaxiTwo;

        public static String HelpBookTaxiThreeHeader => MultiLingualStrings.HelpBookTaxiThreeHeader;

        public static String HelpBookTaxiThree => StringResourceUtils.GetResourceReplace(MultiLingualStrings.HelpBookTaxiThree);

        public static String HelpBookTaxiFourHeader => MultiLingualStrings.HelpBookTaxiFourHeader;

        public static String HelpBookTaxiFour => StringResourceUtils.GetResourceReplace(MultiLingualStrings.HelpBookTaxiFour);

        public static String HelpBookTaxiFiveHeader => MultiLingualStrings.HelpBookTaxiFiveHeader;

        public static String HelpCancelBookOneHeader => MultiLingualStrings.HelpCancelBookOneHeader;

        public static String HelpCancelBookOne => MultiLingualStrings.HelpCancelBookOne;

        public static String HelpCancelBookTwoHeader => MultiLingualStrings.HelpCancelBookTwoHeader; 
        
        public static String HelpCancelBookTwo  => MultiLingualStrings.HelpCancelBookTwo;
        
        public static String HelpCancelBookThreeHeader => MultiLingualStrings.HelpCancelBookThreeHeader; 

        public static String CancelBookTitle => MultiLingualStrings.CancelBookTitle;
        
        public static String HelpCancelBookThree => MultiLingualStrings.HelpCancelBookThree;

        public static String HelpManagerTitle => MultiLingualStrings.HelpManagerTitle; 

        public static String HelpManagerWarrning => MultiLingualStrings.HelpManagerWarrning;

        public static String AboutManagerTitle => MultiLingualStrings.AboutManagerTitle;

        public static String AboutManagerSologan => MultiLingualStrings.AboutManagerSologan;
        
        public static String ContactValnefenHotlineTxt => MultiLingualStrings.ContactValnefenHotlineTxt; 

        public static String HelpAboutVersionApp => MultiLingualStrings.HelpAboutVersionApp;

        public static String AboutDetailDefault => StringResourceUtils.GetResourceReplace(MultiLingualStrings.AboutDetailDefault);

        public static String AboutShareApp => MultiLingualStrings.AboutShareApp;

        public static String AboutRateApp => MultiLingualStrings.AboutRateApp;

        public static String VersionRequired => MultiLingualStrings.VersionRequired;

        public static String PrefsThemeKey => MultiLingualStrings.PrefsThemeKey;

        public static String AlertDialogTitle => MultiLingualStrings.AlertDialogTitle;

        public static String AlertDialogTitleDetail => MultiLingualStrings.AlertDialogTitleDetail;

        public static String BtnUpdate => MultiLingualStrings.BtnUpdate;

        public static String BtnDelete => MultiLingualStrings.BtnDelete;

        public static String BtnDismiss => MultiLingualStrings.BtnDismiss;

        public static String BtnExit => MultiLingualStrings.BtnExit;

        public static String BtnNext => MultiLingualStrings.BtnNext;

        public static String BtnLogin => MultiLingualStrings.BtnLogin;
        
        public static String BtnRegister => MultiLingualStrings.BtnRegister;
        
        public static String YouDontHaveAccount => MultiLingualStrings.YouDontHaveAccount;
        
        public static String BtnLogout => MultiLingualStrings.BtnLogout; 

        public static String BtnBack => MultiLingualStrings.BtnBack;

        public static String BtnReconnect => MultiLingualStrings.BtnReconnect;

        public static String BtnSent => MultiLingualStrings.BtnSent;

        public static String BtnConfirm => MultiLingualStrings.BtnConfirm;

        public static String BtnRestart => MultiLingualStrings.BtnRestart;

        /// <summary>
        /// The property name and the resource entry differ: BtnGetNewLocation returns
        /// MultiLingualStrings.GetNewLocation, so a search for the property name will not find the
        /// resource key.
        /// </summary>
        public static String BtnGetNewLocation => MultiLingualStrings.GetNewLocation;

        public static String SelectAddress => MultiLingualStrings.SelectAddress;

        public static String CancelLink => MultiLingualStrings.CancelLink;

        public static String BtnAccept => MultiLingualStrings.BtnAccept; 

        public static String UserVerifyTryOtpBtnTime => MultiLingualStrings.UserVerifyTryOtpBtnTime;

        public static String BtnAllow => MultiLingualStrings.BtnAllow;

        public static String BtnDeny => MultiLingualStrings.BtnDeny;

        public static String BtnFinish => MultiLingualStrings.BtnFinish;

        public static String BtnFastBook => MultiLingualStrings.BtnFastBook;

        public static String BtnBookTaxi => MultiLingualStrings.BtnBookTaxi;

        public static String BtnReaded => MultiLingualStrings.BtnReaded; 

        public static String SBtnAlert => MultiLingualStrings.SBtnAlert;

        public static String BtnAddCard => MultiLingualStrings.BtnAddCard;

        public static String BtnCreateOrder => MultiLingualStrings.BtnCreateOrder;

        public static String BtnAddCardContinue => MultiLingualStrings.BtnAddCardContinue;

        public static String BtnEditCard => MultiLingualStrings.BtnEditCard;

        public static String BtnBookNow => MultiLingualStrings.BtnBookNow;

        public static String GpsNetworkNotEnabled => MultiLingualStrings.GpsNetworkNotEnabled;

        public static String WaitingConnectedGps => MultiLingualStrings.WaitingConnectedGps;

        public static String ErrorAlert => MultiLingualStrings.ErrorAlert;

        public static String ErrorAlertSms => MultiLingualStrings.ErrorAlertSms;

        public static String ServerWaitingRetry => MultiLingualStrings.ServerWaitingRetry;

        public static String NotServerInfor => MultiLingualStrings.NotServerInfor;

        public static String GpsAlertLoadscreen => MultiLingualStrings.GpsAlertLoadscreen;

        public static String ReloginWatingConnect => MultiLingualStrings.ReloginWatingConnect;

        public static String ReloginConnectFinish => MultiLingualStrings.ReloginConnectFinish;

        public static String ReloginConnectFail => MultiLingualStrings.ReloginConnectFail;

        public static String MenuStateTitle => MultiLingualStrings.MenuStateTitle;

        public static String AlarmWasScheduleBooking => MultiLingualStrings.AlarmWasScheduleBooking;

        public static String SyncWaitingTitle => MultiLingualStrings.SyncWaitingTitle;

        public static String NotNetwork => MultiLingualStrings.NotNetwork;

        public static String SyncWaitingRetry => MultiLingualStrings.SyncWaitingRetry;

        public static String DriverInfoNome => MultiLingualStrings.DriverInfoNome;
        
        public static String DriverInfoPlate => MultiLingualStrings.DriverInfoPlate; 

        public static String DriverInfoCarNo => MultiLingualStrings.DriverInfoCarNo; 

        public static String DriverInfoCarColor => MultiLingualStrings.DriverInfoCarColor; 

        public static String CarTypeUnknown => MultiLingualStrings.CarTypeUnknown; 

        public static String UserPromotion => MultiLingualStrings.UserPromotion; 

        public static String JoinDriverApp => StringResourceUtils.GetResourceReplace(MultiLingualStrings.JoinDriverApp); 

        public static String AboutVersionApp => MultiLingualStrings.AboutVersionApp; 

        public static String AboutVersionAppAlert => MultiLingualStrings.AboutVersionAppAlert;

        public static String SearchGoogleInput => MultiLingualStrings.SearchGoogleInput;

        public static String SearchGoogleAlert => MultiLingualStrings.SearchGoogleAlert;

        public static String FooterNotSupportAre => MultiLingualStrings.FooterNotSupportAre;

        public static String FooterNotSupportAreAddress => MultiLingualStrings.FooterNotSupportAreAddress;

        public static String FooterNotSupportConfirm => MultiLingualStrings.FooterNotSupportConfirm;

        public static String SearchAddressFrom => MultiLingualStrings.SearchAddressFrom;

        public static String SearchAddressTo => MultiLingualStrings.SearchAddressTo;

        public static String SearchAddressImGoingTo => MultiLingualStrings.SearchAddressImGoingTo;

        public static String SearchAddressToConfirm => MultiLingualStrings.SearchAddressToConfirm;

        public static String SearchAddressToConfirmFrom => MultiLingualStrings.SearchAddressToConfirmFrom;

        public static String SearchAddressToConfirmTo => MultiLingualStrings.SearchAddressToConfirmTo;

        public static String ProfileAddressHistoryTitle => MultiLingualStrings.ProfileAddressHistoryTitle;

        public static String ProfileAddressFavoriteTitle => MultiLingualStrings.ProfileAddressFavoriteTitle; 

        public static String FavouriteAddress => MultiLingualStrings.FavouriteAddress; 

        public static String SavePointSucceed => MultiLingualStrings.SavePointSucceed;

        public static String AddFavoritePoint => MultiLingualStrings.AddFavoritePoint;

        public static String VehicleOnlineFavoriteTitle => MultiLingualStrings.VehicleOnlineFavoriteTitle;

        public static String SearchAddressHome => MultiLingualStrings.SearchAddressHome;

        public static String SearchSelectOnMap => MultiLingualStrings.SearchSelectOnMap;
        
        public static String SearchAddressHomeHint => MultiLingualStrings.SearchAddressHomeHint;
        
        public static String SearchAddAddress => MultiLingualStrings.SearchAddAddress;
        
        public static String SearchAddressHomeNull => MultiLingualStrings.SearchAddressHomeNull; 

        public static String SearchAddressWorking => MultiLingualStrings.SearchAddressWorking;
        
        public static String SearchAddressSchool => MultiLingualStrings.SearchAddressSchool;
        
        public static String SearchAddressOffice => MultiLingualStrings.SearchAddressOffice;
        
        public static String SearchAddressWorkingHint => MultiLingualStrings.SearchAddressWorkingHint;
        
        public static String SearchAddressWorkNull => MultiLingualStrings.SearchAddressWorkNull;
        
        public static String NewsPromotionTitle  => MultiLingualStrings.NewsPromotionTitle;

        public static String NewsPromotionEmpty => MultiLingualStrings.NewsPromotionEmpty;

        public static String SupportEmpty => MultiLingualStrings.SupportEmpty; 

        public static String SalesPromotionEmpty => MultiLingualStrings.SalesPromotionEmpty;

        public static String CanNotGetPromotionMoney => MultiLingualStrings.CanNotGetPromotionMoney;

        public static String SalesPromotionTitle => MultiLingualStrings.SalesPromotionTitle;

        public static String SalesPromotionOnly => MultiLingualStrings.SalesPromotionOnly; 

        public static String MoreInfomationRequiredToUseThisPromotion => MultiLingualStrings.MoreInfomationRequiredToUseThisPromotion;
        
        public static String SalesItemUsed => MultiLingualStrings.SalesItemUsed;
        
        public static String SalesItemFulltime => MultiLingualStrings.SalesItemFulltime; 

        public static String Expired => MultiLingualStrings.Expired;
        
        public static String SalesItemAvailability => MultiLingualStrings.SalesItemAvailability; 

        public static String SalesItemDesAvailability => MultiLingualStrings.SalesItemDesAvailability;

        public static String SalesItemMoney => MultiLingualStrings.SalesItemMoney;

        public static String SalesItemTimer => MultiLingualStrings.SalesItemTimer;

        public static String BookTypeReturn => MultiLingualStrings.BookTypeReturn;

        public static String BookTypeLong => MultiLingualStrings.BookTypeLong;

        public static String BookTypeContract => MultiLingualStrings.BookTypeContract;

        public static String BookFinish => MultiLingualStrings.BookFinish;

        public static String BookFail => MultiLingualStrings.BookFail;

        public static String TaxiPriceTitle => MultiLingualStrings.TaxiPriceTitle;

        public static String SUsePromotion => MultiLingualStrings.SUsePromotion;

        public static String SUsePromotionAfter => MultiLingualStrings.SUsePromotionAfter;

        public static String TaxiPriceEmpty => MultiLingualStrings.TaxiPriceEmpty;

        public static String TaxiPriceNote => MultiLingualStrings.TaxiPriceNote;

        public static String TaxiFareSuggest => MultiLingualStrings.TaxiFareSuggest;

        public static String HistoryBookKm => MultiLingualStrings.HistoryBookKm; 

        public static String HistoryBookTotalTime => MultiLingualStrings.HistoryBookTotalTime;

        public static String PostageTitle => MultiLingualStrings.PostageTitle; 

        public static String Km => MultiLingualStrings.Km;

        public static String FareTitle => MultiLingualStrings.FareTitle;

        public static String FareTotalLabel => MultiLingualStrings.FareTotalLabel;

        public static String FareWaitLabel => MultiLingualStrings.FareWaitLabel;

        public static String FareExtendLabel => MultiLingualStrings.FareExtendLabel;

        public static String FareSaleLabel => MultiLingualStrings.FareSaleLabel;

        public static String FarePayLabel => MultiLingualStrings.FarePayLabel;
        
        public static String BookCarFinishNotFare => MultiLingualStrings.BookCarFinishNotFare; 

        public static String BookCarNotFare => MultiLingualStrings.BookCarNotFare;

        public static String BookCarNotDistance => MultiLingualStrings.BookCarNotDistance;

        public static String OtherBookCarNotFare => MultiLingualStrings.OtherBookCarNotFare;

        public static String BookCarDistanceMin => MultiLingualStrings.BookCarDistanceMin;

        public static String SelectLanguage => MultiLingualStrings.SelectLanguage;

        public static String Language => MultiLingualStrings.Language;

        public static String SelectLanguageAlert => MultiLingualStrings.SelectLanguageAlert;

        /// <summary>
        /// Five language labels, Vietnamese, English, Chinese, Japanese and Korean. They are the
        /// same set and order as the arrays passed to GetStrings in BookDoneInfoSuccessful, and the
        /// ...By variants below follow the same order.
        /// </summary>
        public static String LanguageViLabel => MultiLingualStrings.LanguageViLabel;

        public static String LanguageEnLabel => MultiLingualStrings.LanguageEnLabel;

        public static String LanguageZhLabel => MultiLingualStrings.LanguageZhLabel;

        public static String LanguageJaLabel => MultiLingualStrings.LanguageJaLabel;

        public static String LanguageKoLabel => MultiLingualStrings.LanguageKoLabel;
        public static String LanguageViLabelBy => MultiLingualStrings.LanguageViLabelBy;

        public static String LanguageEnLabelBy => MultiLingualStrings.LanguageEnLabelBy;

        public static String LanguageZhLabelBy => MultiLingualStrings.LanguageZhLabelBy;

        public static String LanguageJaLabelBy => MultiLingualStrings.LanguageJaLabelBy;

        public static String LanguageKoLabelBy => MultiLingualStrings.LanguageKoLabelBy;

        public static String CustomerNewsEmpty => MultiLingualStrings.CustomerNewsEmpty;

        public static String SupportTitle => MultiLingualStrings.SupportTitle;

        public static String SupportAbout => MultiLingualStrings.SupportAbout;
        
        public static String BookScheduleHour => MultiLingualStrings.BookScheduleHour;

        public static String BookScheduleMinute => MultiLingualStrings.BookScheduleMinute;

        public static String UserRegisterPhoneEmpty => MultiLingualStrings.UserRegisterPhoneEmpty;

        public static String UserRegisterEmailEmpty => MultiLingualStrings.UserRegisterEmailEmpty;

        public static String DateOfBirthRequired => MultiLingualStrings.DateOfBirthRequired;

        public static String DateOfBirthMustBeEarlier => MultiLingualStrings.DateOfBirthMustBeEarlier;

        public static String RegisterPhoneHolder => MultiLingualStrings.RegisterPhoneHolder;

        public static String RegisterNameHolder => MultiLingualStrings.RegisterNameHolder;

        public static String RegisterEmailHolder => MultiLingualStrings.RegisterEmailHolder;

        public static String RegisterAddressHolder => MultiLingualStrings.RegisterAddressHolder;
        
        public static String UserRegisterNameEmpty => MultiLingualStrings.UserRegisterNameEmpty;

        public static String UserRegisterAddressEmpty => MultiLingualStrings.UserRegisterAddressEmpty;

        public static String AccountsPatternPhone => MultiLingualStrings.AccountsPatternPhone;

        public static String AccountsPatternEmail => MultiLingualStrings.AccountsPatternEmail;

        public static String AccountsTermOfUsedError => MultiLingualStrings.AccountsTermOfUsedError;

        public static String AccountsTermOfUseHintHTML => MultiLingualStrings.AccountsTermOfUseHintHTML;

        public static String AccountsPatternVerifyCode => MultiLingualStrings.AccountsPatternVerifyCode;

        public static String AccountsUserActiveStatus => MultiLingualStrings.AccountsUserActiveStatus;

        public static String AccountValidateNotReceive => MultiLingualStrings.AccountValidateNotReceive;

        public static String UserProfileManagerDeleteDetail => MultiLingualStrings.UserProfileManagerDeleteDetail;

        public static String UserNotDeleteAlert => MultiLingualStrings.UserNotDeleteAlert; 

        public static String UserRegisterMessageOne => MultiLingualStrings.UserRegisterMessageOne;

        public static String UserRegisterMessageTwo => MultiLingualStrings.UserRegisterMessageTwo;

        public static String UserRegisterMessageThree => MultiLingualStrings.UserRegisterMessageThree;

        public static String UserRegisterMessageThreeSub => MultiLingualStrings.UserRegisterMessageThreeSub;

        public static String UserRegisterMessageFour => StringResourceUtils.GetResourceReplace(MultiLingualStrings.UserRegisterMessageFour);

        public static String UserRegisterMessageFive => MultiLingualStrings.UserRegisterMessageFive;

        public static String UserRegisterMessageSix => MultiLingualStrings.UserRegisterMessageSix;

        public static String UserRegisterMessageSevent => MultiLingualStrings.UserRegisterMessageSevent;

        public static String UserCreateMessageEight => MultiLingualStrings.UserCreateMessageEight; 

        public static String UserCreateMessageNine => StringResourceUtils.GetResourceReplace(MultiLingualStrings.UserCreateMessageNine);

        public static String UserCreateMessageNineSub => StringResourceUtils.GetResourceReplace(MultiLingualStrings.UserCreateMessageNineSub);

        public static String WrongReferenceCode => MultiLingualStrings.WrongReferenceCode;

        public static String AccountAlreadyHaveRefId => MultiLingualStrings.AccountAlreadyHaveRefId;
        
        public static String UserRegisterNotExistPhone => MultiLingualStrings.UserRegisterNotExistPhone;

        public static String UserRegisterMessagePhoneChange => MultiLingualStrings.UserRegisterMessagePhoneChange;
        
        public static String UserRegisterMessageCountryChange => MultiLingualStrings.UserRegisterMessageCountryChange;
        
        public static String UserRegisterMessageNameChange => MultiLingualStrings.UserRegisterMessageNameChange; 

        public static String UserRegisterMessageAddressChange => MultiLingualStrings.UserRegisterMessageAddressChange; 

        public static String UserRegisterMessageEmailChange => MultiLingualStrings.UserRegisterMessageEmailChange; 

        public static String UserCreateInputError => MultiLingualStrings.UserCreateInputError;

        public static String UserRegisterMessageFullTime => MultiLingualStrings.UserRegisterMessageFullTime;

        public static String UserRegisterFinish => MultiLingualStrings.UserRegisterFinish;
        
        public static String UserRegisterFail => MultiLingualStrings.UserRegisterFail;

        public static String AlertNotConnectServer => MultiLingualStrings.AlertNotConnectServer;

        public static String UserRegisterMessageResend => MultiLingualStrings.UserRegisterMessageResend;

        public static String UserRegisterMessageAllow => MultiLingualStrings.UserRegisterMessageAllow;
        
        public static String UserUpdateProfileSucceed => MultiLingualStrings.UserUpdateProfileSucceed;

        public static String UserUpdateProfileFail => MultiLingualStrings.UserUpdateProfileFail;

        public static String UserDeleteProfileSucceed => MultiLingualStrings.UserDeleteProfileSucceed;

        public static String UserLogoutProfileSucceed => MultiLingualStrings.UserLogoutProfileSucceed;

        public static String UserLogoutProfileFail => MultiLingualStrings.UserLogoutProfileFail;

        public static String UserDeleteProfileFail => MultiLingualStrings.UserDeleteProfileFail;

        public static String UserSharePromotion1 => MultiLingualStrings.UserSharePromotion1;

        public static String PromotionCode => MultiLingualStrings.PromotionCode;

        public static String PromotionNotify => MultiLingualStrings.PromotionNotify;

        public static String PromotionCodeTitle => MultiLingualStrings.PromotionCodeTitle;

        public static String PromotionCodeExpireDate => MultiLingualStrings.PromotionCodeExpireDate;

        public static String PromotionCodeRemainTime => MultiLingualStrings.PromotionCodeRemainTime;

        public static String PromotionCodeSaleItemMoney => MultiLingualStrings.PromotionCodeSaleItemMoney;

        public static String UserSharePromotion2 => MultiLingualStrings.UserSharePromotion2;

        public static String UserRegisterPhoneOld => StringResourceUtils.GetResourceReplace(MultiLingualStrings.UserRegisterPhoneOld);

        public static String BookedTaxiAirport => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookedTaxiAirport);

        public static String BookedTaxiSchedule => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookedTaxiSchedule);

        public static String BookedTaxiScheduleCancelSuccess => MultiLingualStrings.BookedTaxiScheduleCancelSuccess;

        public static String BookedTaxiCancelSuccess => MultiLingualStrings.BookedTaxiCancelSuccess;

        public static String BookedTaxiCancelError => MultiLingualStrings.BookedTaxiCancelError;

        public static String BookedTaxiCancelFail => MultiLingualStrings.BookedTaxiCancelFail;

        public static String EntryReasonCancel => MultiLingualStrings.EntryReasonCancel;

        public static String EntryReasonCancelEmpty => MultiLingualStrings.EntryReasonCancelEmpty;

        public static String EntryReasonCancelOrder => MultiLingualStrings.EntryReasonCancelOrder;

        public static String CannotGetReasonCancel => MultiLingualStrings.CannotGetReasonCancel;

        public static String BookedTaxiReloginFail => MultiLingualStrings.BookedTaxiReloginFail; 

        public static String BookedTaxiScheduleSuccess => MultiLingualStrings.BookedTaxiScheduleSuccess;

        public static String BookedTaxiScheduleLoginFail => MultiLingualStrings.BookedTaxiScheduleLoginFail;

        public static String BookedTaxiScheduleTimeOut => MultiLingualStrings.BookedTaxiScheduleTimeOut;

        public static String BookedTaxiScheduleCancel => MultiLingualStrings.BookedTaxiScheduleCancel;

        public static String BookedTaxiScheduleLook => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookedTaxiScheduleLook);

        public static String BookedTaxiScheduleLookTime => MultiLingualStrings.BookedTaxiScheduleLookTime;

        public static String BookOperatorSetCarSuccess => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookOperatorSetCarSuccess);

        public static String BookOperatorSetCarFail => MultiLingualStrings.BookOperatorSetCarFail;

        public static String BookedNotSuport => MultiLingualStrings.BookedNotSuport;

        public static String BookedNotSupportCarType => MultiLingualStrings.BookedNotSupportCarType;

        public static String BookDriverPhoneEmpty => MultiLingualStrings.BookDriverPhoneEmpty;

        public static String AlarmHistory => MultiLingualStrings.AlarmHistory;

        public static String AlarmMaxDate => MultiLingualStrings.AlarmMaxDate;

        public static String AlarmMaxTime => MultiLingualStrings.AlarmMaxTime;

        public static String AlarmLow => MultiLingualStrings.AlarmLow;

        public static String AlarmFromAndTo => MultiLingualStrings.AlarmFromAndTo; 

        public static String AlarmWasScheduleBookingConfirm => StringResourceUtils.GetResourceReplace(MultiLingualStrings.AlarmWasScheduleBookingConfirm);

        public static String BookedChangeLanguageAlert => MultiLingualStrings.BookedChangeLanguageAlert;

        public static String BookedNotBookTaxi => MultiLingualStrings.BookedNotBookTaxi;

        public static String HistoryNotBooking => MultiLingualStrings.HistoryNotBooking;

        public static String HistoryDeleteFinish => MultiLingualStrings.HistoryDeleteFinish;

        public static String HistoryDeleteError => MultiLingualStrings.HistoryDeleteError;

        public static String HistoryDeleteScheduleFinish => MultiLingualStrings.HistoryDeleteScheduleFinish;

        public static String HistoryDeleteShceduleError => MultiLingualStrings.HistoryDeleteShceduleError;

        public static String HistoryDeleteAlert => MultiLingualStrings.HistoryDeleteAlert;

        public static String MaxMoneyStr => MultiLingualStrings.MaxMoneyStr; 

        public static String MarkerTitleCatcherUser => MultiLingualStrings.MarkerTitleCatcherUser;
 
        public static String PromotionSuccessAlert => MultiLingualStrings.PromotionSuccessAlert;
        
        public static String PromotionSeccessDetail => MultiLingualStrings.PromotionSeccessDetail; 

        public static String PromotionFailAlert => MultiLingualStrings.PromotionFailAlert;
        
        public static String PromotionFailTimeAlert => MultiLingualStrings.PromotionFailTimeAlert;
        
        public static String PromotionFailCheck => MultiLingualStrings.PromotionFailCheck;

        public static String PromotionCodeNotApplyTrip => MultiLingualStrings.PromotionCodeNotApplyTrip;

        public static String PromotionCodeApplyTrip => MultiLingualStrings.PromotionCodeApplyTrip;

        public static String FeedbackCreateUser => MultiLingualStrings.FeedbackCreateUser;

        public static String FeedbackSentFinish => StringResourceUtils.GetResourceReplace(MultiLingualStrings.FeedbackSentFinish);

        public static String FeedbackSentNotFinish => MultiLingualStrings.FeedbackSentNotFinish; 

        public static String FeedbackRequiredField => MultiLingualStrings.FeedbackRequiredField;


        // Screen share
        public static String ShareFacebookSuccess => StringResourceUtils.GetResourceReplace(MultiLingualStrings.ShareFacebookSuccess);

        // Exit App
        public static String ExitAppAlert => MultiLingualStrings.ExitAppAlert;

        public static String ExitAppConfirm => MultiLingualStrings.ExitAppConfirm;

        public static String PermissionSettingsAlert => MultiLingualStrings.PermissionSettingsAlert;

        public static String PermissionDataWarning => MultiLingualStrings.PermissionDataWarning;   

        public static String AddressConfirmEmpty => MultiLingualStrings.AddressConfirmEmpty; 

        public static String FixedRouteTitle => MultiLingualStrings.FixedRouteTitle;

        public static String FixedTruckTitle => MultiLingualStrings.FixedTruckTitle;
        
        public static String FixedCarTitle => MultiLingualStrings.FixedCarTitle;

        public static String RatingTitle => MultiLingualStrings.RatingTitle;

        public static String Rating => MultiLingualStrings.Rating; 

        public static String RatingLow => MultiLingualStrings.RatingLow;

        public static String RatingModerate => MultiLingualStrings.RatingModerate;

        public static String RatingGood => MultiLingualStrings.RatingGood;

        public static String RatingGreat => MultiLingualStrings.RatingGreat;

        public static String RatingExcellent => MultiLingualStrings.RatingExcellent;

        public static String RatingContent => MultiLingualStrings.RatingContent;

        public static String RatingContentV2 => MultiLingualStrings.RatingContentV2;

        public static String HowWasYourTrip => MultiLingualStrings.HowWasYourTrip;

        public static String TripComplete => MultiLingualStrings.TripComplete;

        public static String RatingTitle1 => MultiLingualStrings.RatingTitle1;

        public static String RatingTitle2 => MultiLingualStrings.RatingTitle2;

        public static String RatingTitle3 => MultiLingualStrings.RatingTitle3;

        public static String RatingTitle4 => MultiLingualStrings.RatingTitle4;

        public static String RatingTitle5 => MultiLingualStrings.RatingTitle5;

        public static String RatingContent1 => MultiLingualStrings.RatingContent1;

        public static String RatingContent2 => MultiLingualStrings.RatingContent2;

        public static String RatingContent3 => MultiLingualStrings.RatingContent3;

        public static String RatingContent4 => MultiLingualStrings.RatingContent4;

        public static String RatingContent5 => MultiLingualStrings.RatingContent5;

        public static String RatingYourname => MultiLingualStrings.RatingYourname;

        public static String RatingType => MultiLingualStrings.RatingType;

        public static String RatingContentNote => MultiLingualStrings.RatingContentNote;

        public static String RatingBtnDismiss => MultiLingualStrings.RatingBtnDismiss;

        public static String RatingBtnSend => MultiLingualStrings.RatingBtnSend;

        public static String DiscountFirstInstall => MultiLingualStrings.DiscountFirstInstall;

        public static String DiscountEnable => MultiLingualStrings.DiscountEnable;

        public static String DiscountDisable => MultiLingualStrings.DiscountDisable;

        public static String DiscountWarnOnce => MultiLingualStrings.DiscountWarnOnce;

        public static String DiscountRemainTime => MultiLingualStrings.DiscountRemainTime; 

        public static String DiscountEmptyNews => MultiLingualStrings.DiscountEmptyNews;

        public static String DiscountEmptyCodes => MultiLingualStrings.DiscountEmptyCodes;

        public static String CheckingPromotion => MultiLingualStrings.CheckingPromotion;

        public static String CheckingDataValidateBeforeBooking => MultiLingualStrings.CheckingDataValidateBeforeBooking;

        public static String RemovePromotion => MultiLingualStrings.RemovePromotion;

        public static String DiscountRequireCode => MultiLingualStrings.DiscountRequireCode; 

        public static String VsdTitle => MultiLingualStrings.VsdTitle; 
        
         /// <summary>
         /// The vehicle selection title resolves through GetString with the key
         /// "SelectVehicleTitle", so it gets "[AppName]" replacement, unlike VsdTitle above.
         /// </summary>
         public static String SelectVehicleTitle => GetString("SelectVehicleTitle", MultiLingualStrings.SelectVehicleTitle); 

        public static String VsdSelectCarDescription => MultiLingualStrings.VsdSelectCarDescription;

        public static String SelectCarType => MultiLingualStrings.SelectCarType;

        public static String SyncDataFail => StringResourceUtils.GetResourceReplace(MultiLingualStrings.SyncDataFail);

        public static String SyncDataFailByZalmerex => MultiLingualStrings.SyncDataFailByZalmerex;

        public static String CreateTableDbError => MultiLingualStrings.CreateTableDbError;

        public static String QueryDbError => MultiLingualStrings.QueryDbError;

        public static String PopupNewDetail => MultiLingualStrings.PopupNewDetail;

        /// <summary>
        /// Weekday names start with Sunday, the same order as System.DayOfWeek, where Sunday is 0.
        /// </summary>
        public static String Sunday => MultiLingualStrings.Sunday; 

        public static String Monday => MultiLingualStrings.Monday;

        public static String Tuesday => MultiLingualStrings.Tuesday;

        public static String Wednesday => MultiLingualStrings.Wednesday;

        public static String Thursday => MultiLingualStrings.Thursday;

        public static String Friday => MultiLingualStrings.Friday; 

        public static String Saturday => MultiLingualStrings.Saturday;

        public static String Switchboard => MultiLingualStrings.Switchboard;

        public static String SwitchboardV2 => MultiLingualStrings.SwitchboardV2;

        public static String MenuRouteStart => MultiLingualStrings.MenuRouteStart;

        public static String MenuRouteReturn => MultiLingualStrings.MenuRouteReturn;

        public static String SelectCountry => MultiLingualStrings.SelectCountry;

        public static String BtnSave => MultiLingualStrings.BtnSave;

        public static String RatingLaterMaxtime => MultiLingualStrings.RatingLaterMaxtime;

        public static String HomeDashboard => MultiLingualStrings.HomeDashboard;

        public static String ActivityDashboard => MultiLingualStrings.ActivityDashboard;

        public static String HistoryDashboard => MultiLingualStrings.HistoryDashboard;

        public static String WalletDashboard => MultiLingualStrings.WalletDashboard;

        public static String FavoriteLocationDashboard => MultiLingualStrings.FavoriteLocationDashboard;

        public static String PaymentDashboard => MultiLingualStrings.PaymentDashboard;

        public static String AccountDashboard => MultiLingualStrings.AccountDashboard;

        public static String NotifyDashboard => MultiLingualStrings.NotifyDashboard;

        public static String PromotionDashboard => MultiLingualStrings.PromotionDashboard;

        public static String Promotion1Dashboard => MultiLingualStrings.Promotion1Dashboard;

        public static String UserDashboard => MultiLingualStrings.UserDashboard;
        
        public static String UserInfo => MultiLingualStrings.UserInfo;

        public static String UserEditInfo => MultiLingualStrings.UserEditInfo;

        public static String HighLightNoLocation => MultiLingualStrings.HighLightNoLocation;

        public static String SSearchTitle => MultiLingualStrings.SSearchTitle;

        public static String SSearchMapTabTitle => MultiLingualStrings.SSearchMapTabTitle;

        public static String SSearchFromTitle => MultiLingualStrings.SSearchFromTitle;

        public static String SSearchToTitle => MultiLingualStrings.SSearchToTitle;

        public static String SSearchGoogleInput => MultiLingualStrings.SSearchGoogleInput;

        public static String SSearchLittle3Char => MultiLingualStrings.SSearchLittle3Char;

        public static String SSearchGoogleAlert => MultiLingualStrings.SSearchGoogleAlert;

        public static String SSearchGoogleAlertSupportCskh => MultiLingualStrings.SSearchGoogleAlertSupportCskh;

        public static String SSearchGoogleGetDetailError => MultiLingualStrings.SSearchGoogleGetDetailError;

        public static String SNoSearchResult => MultiLingualStrings.SNoSearchResult; 

        public static String SOverLong => MultiLingualStrings.SOverLong; 

        public static String BoardingTitle5 => MultiLingualStrings.BoardingTitle5;

        public static String BoardingTitle4 => MultiLingualStrings.BoardingTitle4;

        public static String BoardingTitle3 => MultiLingualStrings.BoardingTitle3;

        public static String BoardingTitle2 => MultiLingualStrings.BoardingTitle2;

        public static String BoardingTitle1 => MultiLingualStrings.BoardingTitle1;

        public static String DateMinutesAgo => MultiLingualStrings.DateMinutesAgo;

        public static String DateHoursAgo => MultiLingualStrings.DateHoursAgo;

        public static String DateDaysAgo => MultiLingualStrings.DateDaysAgo;

        public static String DateMonthsAgo => MultiLingualStrings.DateMonthsAgo;

        public static String DateYearsAgo => MultiLingualStrings.DateYearsAgo;

        public static String SSearchAddressHome => MultiLingualStrings.SSearchAddressHome;

        public static String SSearchAddressWork => MultiLingualStrings.SSearchAddressWork;

        public static String SSearchAddressSchool => MultiLingualStrings.SSearchAddressSchool;

        public static String SSearchAddressOffice => MultiLingualStrings.SSearchAddressOffice; 

        public static String AddressHomeEmpty => MultiLingualStrings.AddressHomeEmpty; 

        public static String AddressWorkEmpty => MultiLingualStrings.AddressWorkEmpty; 

        public static String AddressSchoolEmpty => MultiLingualStrings.AddressSchoolEmpty; 

        public static String AddressNotLocation => MultiLingualStrings.AddressNotLocation;

        public static String AddressNotUpdateLine1 => MultiLingualStrings.AddressNotUpdateLine1;
        
        public static String AddressNotUpdateLine2 => MultiLingualStrings.AddressNotUpdateLine2;

        public static String SelectToolToProcess => MultiLingualStrings.SelectToolToProcess;

        public static String AccessLibraryError => MultiLingualStrings.AccessLibraryError;

        public static String PlacePriorityTitle => MultiLingualStrings.PlacePriorityTitle;

        public static String PromoteCampaignTitle => MultiLingualStrings.PromoteCampaignTitle;

        public static String PromoteTab => MultiLingualStrings.PromoteTab;

        public static String BonusTitle => MultiLingualStrings.BonusTitle;

        public static String HelloTitle => MultiLingualStrings.HelloTitle; 
        
        public static String GoodMorningTitle => MultiLingualStrings.GoodMorningTitle; 
        
        public static String GoodAfternoonTitle => MultiLingualStrings.GoodAfternoonTitle; 
        
        public static String GoodNightTitle => MultiLingualStrings.GoodNightTitle; 
        
        public static String MemberCardInfo => MultiLingualStrings.MemberCardInfo;
        
        public static String MemberCardStatus => MultiLingualStrings.MemberCardStatus; 

        public static String ExpireDate => MultiLingualStrings.ExpireDate; 
       
        public static String MemberCardTotalMoney => MultiLingualStrings.MemberCardTotalMoney; 

        public static String MemberCardRemainMoney => MultiLingualStrings.MemberCardRemainMoney;

        public static String PromotionalAccountBalance => MultiLingualStrings.PromotionalAccountBalance;

        public static String TopUpToCard => MultiLingualStrings.TopUpToCard;

        public static String CardScanQrCode => MultiLingualStrings.CardScanQrCode;

        public static String TopUpPromotion => MultiLingualStrings.TopUpPromotion; 

        public static String GiftMoney => MultiLingualStrings.GiftMoney;

        public static String AccountBalance => MultiLingualStrings.AccountBalance; 

        public static String MemberCardHistory => MultiLingualStrings.MemberCardHistory; 

        public static String TimePaymentCard => MultiLingualStrings.TimePaymentCard; 
        
        public static String NotePaymentCard => MultiLingualStrings.NotePaymentCard; 
        
        public static String DriverPaymentCard => MultiLingualStrings.DriverPaymentCard; 

        public static String Payment => MultiLingualStrings.Payment;
        public static String AddLinkBankAccount => MultiLingualStrings.AddLinkBankAccount;

        public static String RechargeWallet => MultiLingualStrings.RechargeWallet;

        public static String PaymentHistoryPayment => MultiLingualStrings.PaymentHistoryPayment;

        public static String PaymentHistoryRechargeWallet => MultiLingualStrings.PaymentHistoryRechargeWallet;

        public static String PaymentHistoryExchangePoint => MultiLingualStrings.PaymentHistoryExchangePoint;

        public static String VehiclePaymentCard => MultiLingualStrings.VehiclePaymentCard;
        
        public static String MemberCardNotExist => MultiLingualStrings.MemberCardNotExist;

        public static String MemberCardLock => MultiLingualStrings.MemberCardLock; 

        public static String MemberCardInValid => MultiLingualStrings.MemberCardInValid;

        public static String CardNotAssociateWithAppNotify => MultiLingualStrings.CardNotAssociateWithAppNotify;
        
        public static String CardNotAssociateWithAppWarning => MultiLingualStrings.CardNotAssociateWithAppWarning;
        
        public static String MemberCardTimeNotValid => MultiLingualStrings.MemberCardTimeNotValid;
       
        public static String MemberCardNotSuitable => MultiLingualStrings.MemberCardNotSuitable;

        public static String CustGetCardDetailFail => MultiLingualStrings.CustGetCardDetailFail;

        public static String FixedTructTitleDisplay => MultiLingualStrings.FixedTructTitleDisplay; 

        public static String ExpirePromotion => MultiLingualStrings.ExpirePromotion;

        public static String PromotionExpire => MultiLingualStrings.PromotionExpire;

        public static String ExpirePromotionTitle => MultiLingualStrings.ExpirePromotionTitle;

        public static String ExpiredDate => MultiLingualStrings.ExpiredDate; 
        public static String ShareTheTrip => MultiLingualStrings.ShareTheTrip;
        public static String ShareDetailTheTrip => MultiLingualStrings.ShareDetailTheTrip;
        public static String FollowTheJourney => MultiLingualStrings.FollowTheJourney;
        public static String AlertSentReport => MultiLingualStrings.AlertSentReport; 

        public static String EmergencyAssistance => MultiLingualStrings.EmergencyAssistance;

        public static String ReportSafetyIncidents => MultiLingualStrings.ReportSafetyIncidents;

        public static String VehicleInfoName => MultiLingualStrings.VehicleInfoName; 
        public static String VehicleNo => MultiLingualStrings.VehicleNo;

        public static String DriverRatingAlert => MultiLingualStrings.DriverRatingAlert;

        public static String DriverInformation => MultiLingualStrings.DriverInformation;

        public static String ShowDriverInformation => MultiLingualStrings.ShowDriverInformation;

        public static String HideDriverInformation => MultiLingualStrings.HideDriverInformation;
        
        public static String ShowDriverInformationV2 => MultiLingualStrings.ShowDriverInformationV2;

        public static String MissDriver => MultiLingualStrings.MissDriver;

        public static String ViewCarPrice => MultiLingualStrings.ViewCarPrice;

        public static String ViewCarEstimatePrice => MultiLingualStrings.ViewCarEstimatePrice;
        
        public static String ViewCarPriceV2 => MultiLingualStrings.ViewCarPriceV2;

        public static String ViewCarEstimatePriceV2 => MultiLingualStrings.ViewCarEstimatePriceV2;

        public static String ViewCarPromotion => MultiLingualStrings.ViewCarPromotion; 

        public static String SalesHasText => MultiLingualStrings.SalesHasText;

        public static String ViewCarDistanceTitle => MultiLingualStrings.ViewCarDistanceTitle;

        public static String ViewCarChargesTitle => MultiLingualStrings.ViewCarChargesTitle;

        public static String EstimateTimeTitle => MultiLingualStrings.EstimateTimeTitle;

        public static String EstimateTimeAlert => MultiLingualStrings.EstimateTimeAlert;

        public static String AlertEmergencyRequestSucceed => MultiLingualStrings.AlertEmergencyRequestSucceed;

        public static String AlertEmergencyRequestFail => MultiLingualStrings.AlertEmergencyRequestFail;

        public static String ViewCarWaitingCancel => MultiLingualStrings.ViewCarWaitingCancel;

        public static String PinPoint => MultiLingualStrings.PinPoint;

        public static String TitleNotSupport => MultiLingualStrings.TitleNotSupport; 
        
        public static String ContentNotSupport => MultiLingualStrings.ContentNotSupport; 
        
        public static String FeatureIsUnderDevelopment => MultiLingualStrings.FeatureIsUnderDevelopment; 

        public static String PassengerElectronicContact => MultiLingualStrings.PassengerElectronicContact;

        public static String DeliveryPaymentReceipt => MultiLingualStrings.DeliveryPaymentReceipt;

        public static String PassengerBillVat => MultiLingualStrings.PassengerBillVat;

        public static String Empty => MultiLingualStrings.Empty;

        public static String CopyToClipboard => MultiLingualStrings.CopyToClipboard; 

        public static String BillVatTitle => MultiLingualStrings.BillVatTitle; 

        public static String BillVatNotExit => MultiLingualStrings.BillVatNotExit;

        public static String DistanceEstimate => MultiLingualStrings.DistanceEstimate;

        public static String DistanceAb => MultiLingualStrings.DistanceAb;
        
        public static String RouteTripDetailInfo => MultiLingualStrings.RouteTripDetailInfo; 
       
        public static String RouteTripNoVehiclePlate => MultiLingualStrings.RouteTripNoVehiclePlate; 

        public static String RouteTripNoAddressAndRegion => MultiLingualStrings.RouteTripNoAddressAndRegion; 

        public static String RouteNotifyContent => MultiLingualStrings.RouteNotifyContent; 

        public static String ErrorSameRoute => MultiLingualStrings.ErrorSameRoute;

        public static String FirstDestinationIsTheSameAsStartPoint => MultiLingualStrings.FirstDestinationIsTheSameAsStartPoint;

        public static String ErrorSameRoute2 => MultiLingualStrings.ErrorSameRoute2;

        public static String NotificationDetailNotBooking => MultiLingualStrings.NotificationDetailNotBooking;

        public static String NotificationDetailOldBooking => MultiLingualStrings.NotificationDetailOldBooking;

        public static String NotificationDetailTitle => MultiLingualStrings.NotificationDetailTitle;

        // Book schedule
        public static String BookScheduleHeader => MultiLingualStrings.BookScheduleHeader;

        public static String BookingSchedule => MultiLingualStrings.BookingSchedule;

        public static String BookingScheduleReserve => MultiLingualStrings.BookingScheduleReserve;

        public static String AcceptBtn => MultiLingualStrings.AcceptBtn;

        public static String BookScheduleCancelSuccess => MultiLingualStrings.BookScheduleCancelSuccess;

        public static String DriverInfoBookSchedule => MultiLingualStrings.DriverInfoBookSchedule;

        public static String DriverInfoBookScheduleNotExist => MultiLingualStrings.DriverInfoBookScheduleNotExist;

        public static String NoteSchedule => MultiLingualStrings.NoteSchedule;
 
        public static String BookScheduleTimeAt => MultiLingualStrings.BookScheduleTimeAt; 

        public static String BookedScheduleCancel => MultiLingualStrings.BookedScheduleCancel;

        public static String BonusPoints => MultiLingualStrings.BonusPoints;
        
        public static String BonusPoints2 => MultiLingualStrings.BonusPoints2; 

        public static String BonusPoint => MultiLingualStrings.BonusPoint;

        public static String TotalPoint => MultiLingualStrings.TotalPoint;

        public static String BonusPointDetail => MultiLingualStrings.BonusPointDetail;

        public static String ExchangePointTitle => MultiLingualStrings.ExchangePointTitle;

        public static String HistoryPointTitle => MultiLingualStrings.HistoryPointTitle;

        public static String PointToMoneyTitle => MultiLingualStrings.PointToMoneyTitle;
        
        public static String GainPoint => MultiLingualStrings.GainPoint; 

        public static String ExchangePointToMoneyTitle => MultiLingualStrings.ExchangePointToMoneyTitle;

        public static String ExchangePoint => MultiLingualStrings.ExchangePoint;

        public static String ExchangePointHistory => MultiLingualStrings.ExchangePointHistory;

        public static String ExchangePointSelect => MultiLingualStrings.ExchangePointSelect;

        public static String ExchangePointHelp => MultiLingualStrings.ExchangePointHelp;

        public static String PointNumber => MultiLingualStrings.PointNumber;

        public static String MoneyNumber => MultiLingualStrings.MoneyNumber;

        public static String PostpaidCardMaxMoneyTitle => MultiLingualStrings.PostpaidCardMaxMoneyTitle;

        public static String ExchangePointError => MultiLingualStrings.ExchangePointError;

        public static String ExchangePointMinError => MultiLingualStrings.ExchangePointMinError;
        
        public static String ExchangePointSuccess => MultiLingualStrings.ExchangePointSuccess; 
        
        public static String WalletRechargeChooseMoneyTitle => MultiLingualStrings.WalletRechargeChooseMoneyTitle;
        
        public static String WalletRechargeChooseBankTitle => MultiLingualStrings.WalletRechargeChooseBankTitle; 
       
        public static String WalletRechargeInstruction => MultiLingualStrings.WalletRechargeInstruction;
        
        public static String WalletRechargeChooseBankDescription => MultiLingualStrings.WalletRechargeChooseBankDescription;
       
        public static String WalletRechargeInputMoneyTitle => MultiLingualStrings.WalletRechargeInputMoneyTitle;
        
        public static String TransferMoneyChooseMoneyTitle => MultiLingualStrings.TransferMoneyChooseMoneyTitle;
       
        public static String TransferMoneyInputMoneyTitle => MultiLingualStrings.TransferMoneyInputMoneyTitle;
        
        public static String WalletRechargeSelectedMoneySubtitle => MultiLingualStrings.WalletRechargeSelectedMoneySubtitle; 
       
        public static String WalletRechargeDialogConfirmRequired => MultiLingualStrings.WalletRechargeDialogConfirmRequired;
       
        public static String WalletNotMoney => MultiLingualStrings.WalletNotMoney;
        
        public static String QrpayTitle => MultiLingualStrings.QrpayTitle;

        public static String TapToZoom => MultiLingualStrings.TapToZoom;

        public static String SWalletTypeNotSupport => MultiLingualStrings.SWalletTypeNotSupport;

        public static String SNoConnectedServer => MultiLingualStrings.SNoConnectedServer;

        public static String WalletMultiples1000VndConvert => MultiLingualStrings.WalletMultiples1000VndConvert;

        public static String OperatorFeeDetailSaveImage => MultiLingualStrings.OperatorFeeDetailSaveImage;

        public static String OperatorFeeDetailSaveImageSuccess => MultiLingualStrings.OperatorFeeDetailSaveImageSuccess;

        public static String OperatorFeeDetailSaveImageFail => MultiLingualStrings.OperatorFeeDetailSaveImageFail;

        public static String SaveImageSuccess => MultiLingualStrings.SaveImageSuccess;

        public static String SaveImageFail => MultiLingualStrings.SaveImageFail;

        public static String MBBankTitle => MultiLingualStrings.MBBankTitle;

        /// <summary>
        /// Looks the entry up by name through the resource class's ResourceManager with its
        /// Culture, the same lookup a generated resource property makes. nameof ties the key to
        /// this property's name, so renaming the property renames the key being looked up.
        /// ResourceManager.GetString returns null when no entry has that name.
        /// </summary>
        public static String ZentaLorTitle => MultiLingualStrings.ResourceManager.GetString(nameof(ZentaLorTitle), MultiLingualStrings.Culture);

        public static String HistoryBonusPointEmpty => MultiLingualStrings.HistoryBonusPointEmpty;

        public static String Password => MultiLingualStrings.Password;

        public static String QuickBooking => MultiLingualStrings.QuickBooking;

        public static String ExtraBookingDetail => MultiLingualStrings.ExtraBookingDetail;

        public static String KgFormat => MultiLingualStrings.KgFormat;

        public static String Kg => MultiLingualStrings.Kg;

        public static String CompanySpecificPromoCodes => MultiLingualStrings.CompanySpecificPromoCodes;
        
        public static String RequestReEstimateTravelFee => MultiLingualStrings.RequestReEstimateTravelFee;
        
        public static String VehicleNotExist => MultiLingualStrings.VehicleNotExist; 

        public static String VehicleNotExistNotWallet => MultiLingualStrings.VehicleNotExistNotWallet;

        public static String FriendlyApp => MultiLingualStrings.FriendlyApp;

        public static String AttentiveServiceDriver => MultiLingualStrings.AttentiveServiceDriver;

        public static String GoodUtilityOnCar => MultiLingualStrings.GoodUtilityOnCar;

        public static String Other => MultiLingualStrings.Other;

        public static String IssueWithApp => MultiLingualStrings.IssueWithApp;

        public static String IssueWithDriver => MultiLingualStrings.IssueWithDriver;

        public static String IssueWithCar => MultiLingualStrings.IssueWithCar;
        
        public static String OtherIssue => MultiLingualStrings.OtherIssue;

        public static String Perfect => MultiLingualStrings.Perfect;

        public static String Good => MultiLingualStrings.Good;

        public static String Fine => MultiLingualStrings.Fine;

        public static String NotGood => MultiLingualStrings.NotGood;

        public static String Bad => MultiLingualStrings.Bad;

        public static String HistoryFilterTitle => MultiLingualStrings.HistoryFilterTitle;

        public static String FilterList => MultiLingualStrings.FilterList;

        public static String ShowAll => MultiLingualStrings.ShowAll; 

        public static String TripStatus => MultiLingualStrings.TripStatus;

        public static String TripInProgress => MultiLingualStrings.TripInProgress;

        public static String CanceledTrip => MultiLingualStrings.CanceledTrip;

        public static String CompletedTrip => MultiLingualStrings.CompletedTrip;

        public static String FinishedTrip => MultiLingualStrings.FinishedTrip; 

        public static String FromDate => MultiLingualStrings.FromDate;

        public static String ToDate => MultiLingualStrings.ToDate;

        public static String FilterByDate => MultiLingualStrings.FilterByDate; 

        public static String PassengerPhoneNumber => MultiLingualStrings.PassengerPhoneNumber;

        /// <summary>
        /// The card payment label goes through GetString; the G7 variant below is a direct read.
        /// </summary>
        public static String BookOtherPaymentMethodCard => GetString("BookOtherPaymentMethodCard", MultiLingualStrings.BookOtherPaymentMethodCard);
        
        public static String BookOtherPaymentMethodCardG7 => MultiLingualStrings.BookOtherPaymentMethodCardG7;

        public static String BookForOther => MultiLingualStrings.BookForOther; 

        public static String PayWithCardLabel => MultiLingualStrings.PayWithCardLabel;
        
        public static String CustomerPay => MultiLingualStrings.CustomerPay;
        
        public static String PermissionSettingTitle => MultiLingualStrings.PermissionSettingTitle;
        
        public static String AccessPhotoPermissionSettingTitle => MultiLingualStrings.AccessPhotoPermissionSettingTitle;
        
        public static String AccessStoragePermissionSettingTitle => MultiLingualStrings.AccessStoragePermissionSettingTitle;
        
        public static String PermissionSettings => MultiLingualStrings.PermissionSettings;
        
        public static String AllowBtn => MultiLingualStrings.AllowBtn;
        
        public static String PermissionCancelBtn => MultiLingualStrings.PermissionCancelBtn;

        public static String EnterLocationAlert => MultiLingualStrings.EnterLocationAlert;

        public static String PermissionEnterLocationTitle => MultiLingualStrings.PermissionEnterLocationTitle;

        public static String ContactListReadRequest => MultiLingualStrings.ContactListReadRequest; 
        
        public static String Settings => MultiLingualStrings.Settings; 
        public static String DeliveryButton => MultiLingualStrings.DeliveryButton;

        public static String NoServiceTypeToOrder => MultiLingualStrings.NoServiceTypeToOrder; 

        public static String ConfirmOrderTitle => MultiLingualStrings.ConfirmOrderTitle;

        public static String ConfirmOrderRecvTitle => MultiLingualStrings.ConfirmOrderRecvTitle;

        public static String ConfirmOrderRecvFullNameHolder => MultiLingualStrings.ConfirmOrderRecvFullNameHolder;

        public static String ConfirmOrderRecvPhoneHolder => MultiLingualStrings.ConfirmOrderRecvPhoneHolder;

        public static String ConfirmOrderRecvApartmentNumberHolder => MultiLingualStrings.ConfirmOrderRecvApartmentNumberHolder;

        /// <summary>
        /// The driver note placeholder goes through GetString; the other ConfirmOrderRecv
        /// placeholders around it are plain reads.
        /// </summary>
        public static String ConfirmOrderRecvDriverNoteHolder => GetString("ConfirmOrderRecvDriverNoteHolder", MultiLingualStrings.ConfirmOrderRecvDriverNoteHolder);

        public static String ConfirmOrderRecvGoodsTypeHolder => MultiLingualStrings.ConfirmOrderRecvGoodsTypeHolder;

        public static String ConfirmOrderRecvWeightHolder => MultiLingualStrings.ConfirmOrderRecvWeightHolder; 

        public static String NumberMinAlert => MultiLingualStrings.NumberMinAlert;

        public static String NumberMaxAlert => MultiLingualStrings.NumberMaxAlert;

        public static String NumberMinMaxAlert => MultiLingualStrings.NumberMinMaxAlert;

        public static String AlertNote => MultiLingualStrings.AlertNote; 

        public static String ConfirmOrderRecvGoodsNoteHolder => MultiLingualStrings.ConfirmOrderRecvGoodsNoteHolder;

        public static String ConfirmOrderRecvTempMoney => MultiLingualStrings.ConfirmOrderRecvTempMoney;

        public static String ConfirmOrderRecvTempMoneyFeeInput => MultiLingualStrings.ConfirmOrderRecvTempMoneyFeeInput;

        public static String ConfirmOrderRecvTempMoneyFee => MultiLingualStrings.ConfirmOrderRecvTempMoneyFee;

        public static String ConfirmOrderRecvTempMoneyHolder => MultiLingualStrings.ConfirmOrderRecvTempMoneyHolder;

        public static String ConfirmOrderRecvServiceType => MultiLingualStrings.ConfirmOrderRecvServiceType;

        public static String ConfirmOrderRecvGoodsMoney => MultiLingualStrings.ConfirmOrderRecvGoodsMoney;

        public static String ConfirmOrderRecvGoodsMoneyInput => MultiLingualStrings.ConfirmOrderRecvGoodsMoneyInput;

        public static String ConfirmOrderRecvPaymentMethod => MultiLingualStrings.ConfirmOrderRecvPaymentMethod;

        public static String ConfirmOrderPromotion => MultiLingualStrings.ConfirmOrderPromotion; 

        public static String PromotionInfo => MultiLingualStrings.PromotionInfo;

        public static String ConfirmOrderPromotionValue => MultiLingualStrings.ConfirmOrderPromotionValue;

        public static String Percent => MultiLingualStrings.Percent; 

        public static String ConfirmOrderRecvTotalMoney => MultiLingualStrings.ConfirmOrderRecvTotalMoney;

        public static String DeliveryFromAddressHolder => MultiLingualStrings.DeliveryFromAddressHolder;

        public static String DeliveryToAddressHolder => MultiLingualStrings.DeliveryToAddressHolder; 

        public static String DeliveryValidFullName => MultiLingualStrings.DeliveryValidFullName;

        public static String DeliveryValidPhone => MultiLingualStrings.DeliveryValidPhone;

        public static String DeliveryValidWeight => MultiLingualStrings.DeliveryValidWeight;

        public static String DeliverySyncFail => MultiLingualStrings.DeliverySyncFail;

        public static String DeliveryCheckPriceFail => MultiLingualStrings.DeliveryCheckPriceFail;

        public static String DeliveryPaymentMethodDefault => MultiLingualStrings.DeliveryPaymentMethodDefault;

        public static String ViewCarWaitingCancelOrder => MultiLingualStrings.ViewCarWaitingCancelOrder;

        public static String DeliveryPaymentMethodNotCod => MultiLingualStrings.DeliveryPaymentMethodNotCod;
        
        public static String DeliveryPaymentMethodClearCod => MultiLingualStrings.DeliveryPaymentMethodClearCod; 

        public static String MyShoppingCardTitle => MultiLingualStrings.MyShoppingCardTitle;
        
        public static String MyShoppingCardWeight => MultiLingualStrings.MyShoppingCardWeight;     

        public static String AddToCardSuccess => MultiLingualStrings.AddToCardSuccess;

        public static String AddToCardFail => MultiLingualStrings.AddToCardFail;

        public static String EditOrderSuccess => MultiLingualStrings.EditOrderSuccess;

        public static String EditOrderFail => MultiLingualStrings.EditOrderFail;

        public static String MyShoppingCardSelectAll => MultiLingualStrings.MyShoppingCardSelectAll;

        public static String BtnBuy => MultiLingualStrings.BtnBuy;

        public static String MyShoppingCardDeleteNoOrderAlert => MultiLingualStrings.MyShoppingCardDeleteNoOrderAlert;

        public static String MyShoppingCardDeleteOrderAlert => MultiLingualStrings.MyShoppingCardDeleteOrderAlert; 

        public static String MyOrderCod => MultiLingualStrings.MyOrderCod; 

        public static String SentOrderSuccess => MultiLingualStrings.SentOrderSuccess;

        public static String SentOrderFail => MultiLingualStrings.SentOrderFail; 

        public static String OrderTabNone => MultiLingualStrings.OrderTabNone;

        public static String OrderTabPerform => MultiLingualStrings.OrderTabPerform; 
        
        public static String OrderTabComplete => MultiLingualStrings.OrderTabComplete;
        
        public static String OrderTabAlert => MultiLingualStrings.OrderTabAlert; 

        public static String OrderStatusNone => MultiLingualStrings.OrderStatusNone;

        public static String SystemReceivedOrder => MultiLingualStrings.SystemReceivedOrder;

        public static String DriverReceivedOrder => MultiLingualStrings.DriverReceivedOrder;

        public static String OrderStatusDriverReceived => MultiLingualStrings.OrderStatusDriverReceived;

        public static String OrderStatusDelivering => MultiLingualStrings.OrderStatusDelivering;

        public static String OrderStatusReturning => MultiLingualStrings.OrderStatusReturning;

        public static String OrderStatusReturned => MultiLingualStrings.OrderStatusReturned;

        public static String OrderStatusDriverTimeout => MultiLingualStrings.OrderStatusDriverTimeout;

        public static String OrderStatusDriverCancel => MultiLingualStrings.OrderStatusDriverCancel; 

        public static String OrderCancelTitle => MultiLingualStrings.OrderCancelTitle;

        public static String CancelledOrderList => MultiLingualStrings.CancelledOrderList;

        public static String OrderCancelContent => MultiLingualStrings.OrderCancelContent;

        public static String OrderEmpty => MultiLingualStrings.OrderEmpty;

        public static String OrderProcessingEmpty => MultiLingualStrings.OrderProcessingEmpty;

        public static String OrderNotCarInfoTitle => MultiLingualStrings.OrderNotCarInfoTitle;

        public static String OrderNotCarInfo => MultiLingualStrings.OrderNotCarInfo;

        public static String MyShoppingCardConfirmTitle => MultiLingualStrings.MyShoppingCardConfirmTitle;

        public static String PriceDetailTitle => MultiLingualStrings.PriceDetailTitle;

        public static String OrderWaitDriverDetainBtn => MultiLingualStrings.OrderWaitDriverDetainBtn;

        public static String OrderTotalPrice => MultiLingualStrings.OrderTotalPrice;

        public static String OrderDetailTitle => MultiLingualStrings.OrderDetailTitle;

        public static String OrderCode => MultiLingualStrings.OrderCode;

        public static String EstimatedDeliveryTime => MultiLingualStrings.EstimatedDeliveryTime;

        public static String DriverDelivering => MultiLingualStrings.DriverDelivering;
        
        public static String Driver => MultiLingualStrings.Driver;
        
        public static String VehiclePlate => MultiLingualStrings.VehiclePlate;

        public static String Here => MultiLingualStrings.Here;
        
        public static String Vehicle => MultiLingualStrings.Vehicle;

        public static String EstimateReceivedTime => MultiLingualStrings.EstimateReceivedTime;

        public static String DriverReceiving => MultiLingualStrings.DriverReceiving;

        public static String SenderDeliverySuccess => MultiLingualStrings.SenderDeliverySuccess;

        public static String SenderDeliveryFail => MultiLingualStrings.SenderDeliveryFail;

        public static String OrderWeight => MultiLingualStrings.OrderWeight;

        public static String OrderDriverNote => MultiLingualStrings.OrderDriverNote;

        public static String OrderDeliveryFee => MultiLingualStrings.OrderDeliveryFee;

        public static String OrderTotalAmount => MultiLingualStrings.OrderTotalAmount;

        public static String BookCancelOrderDes => MultiLingualStrings.BookCancelOrderDes;

        public static String BookNumber => MultiLingualStrings.BookNumber;

        public static String OrderDriverInfoBtn => MultiLingualStrings.OrderDriverInfoBtn;

        public static String BookButtonMeetCarOrder => MultiLingualStrings.BookButtonMeetCarOrder;
        public static String BookInviteUserCancelOrder => MultiLingualStrings.BookInviteUserCancelOrder;

        public static String BookCarInfoDescriptionOrder => MultiLingualStrings.BookCarInfoDescriptionOrder;

        public static String BookCarInfoDescriptionContractOrder => MultiLingualStrings.BookCarInfoDescriptionContractOrder;

        public static String BookInviteDescriptionOrder => MultiLingualStrings.BookInviteDescriptionOrder;

        public static String BookCaughtUserDescriptionContractOrder => MultiLingualStrings.BookCaughtUserDescriptionContractOrder; 

        public static String BookCaughtUserDescriptionOrder => MultiLingualStrings.BookCaughtUserDescriptionOrder;

        /// <summary>
        /// Order-flow counterpart of BookMeetCarConfirm. This one is routed through GetString,
        /// while BookMeetCarConfirm is a direct read.
        /// </summary>
        public static String BookMeetCarConfirmOrder => GetString("BookMeetCarConfirmOrder", MultiLingualStrings.BookMeetCarConfirmOrder);

        public static String BookAlertCaughtUserNotDriverInfoOrder => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookAlertCaughtUserNotDriverInfoOrder);

        public static String BookDoneSuccessfulOrder => StringResourceUtils.GetResourceReplace(MultiLingualStrings.BookDoneSuccessfulOrder);

        /// <summary>
        /// Order-flow version of BookDoneInfoSuccessful, with the same five-language order and one
        /// line per language. Like it, the literals insert AppName directly, so CoreStore.Current
        /// must be set when this is read, and the "[AppName]" pass has nothing left to replace in
        /// them.
        /// </summary>
        public static List<string> BookDoneInfoSuccessfulOrder =>
            GetStrings("BookDoneInfoSuccessfulOrder",
                new[] {
                    $"Cám ơn bạn đã dùng dịch vụ {AppName}, chúc bạn một ngày vui vẻ."
                },
                new[] {
                    $"Thank you for using {AppName}'s booking service. Have a good trip"
                },
                new[] {
                    "谢谢你已经使用" + AppName + "系统，祝你一天愉快"
                }, new[] {
                    AppName + "の予約サービスをご利用いただきありがとうございます。良いご旅行をお過ごしください"
                }, new[] {
                    AppName + "의 예약 서비스를 이용해 주셔서 감사합니다. 즐거운 여행 되세요"
                }
            );

        public static String BookOperatorCancelWrongOrder => MultiLingualStrings.BookOperatorCancelWrongOrder;

        public static String BookDriverCancelOrder => MultiLingualStrings.BookDriverCancelOrder;

        public static String BookDriverReLoginFailOrder => MultiLingualStrings.BookDriverReLoginFailOrder;

        public static String MissDriverOrder => MultiLingualStrings.MissDriverOrder;

        public static String BookSelectedAddressToBtnOrder => MultiLingualStrings.BookSelectedAddressToBtnOrder;

        public static String OrderCancelBtn => MultiLingualStrings.OrderCancelBtn;

        public static String SenderPaymentAlertSuccess => MultiLingualStrings.SenderPaymentAlertSuccess;

        public static String HistoryOrderSeeMore => MultiLingualStrings.HistoryOrderSeeMore;

        public static String SeeMore => MultiLingualStrings.SeeMore;

        public static String OrderReturnedFee => MultiLingualStrings.OrderReturnedFee;

        public static String WalletNotEnoughAlert => MultiLingualStrings.WalletNotEnoughAlert;

        public static String WalletNotEnoughTitle => MultiLingualStrings.WalletNotEnoughTitle;

        /// <summary>
        /// The total amount label goes through GetString; DriverInfoTotalAmountMoney further down
        /// is a direct read.
        /// </summary>
        public static String BookTotalAmountMoney => GetString("BookTotalAmountMoney", MultiLingualStrings.BookTotalAmountMoney);

        public static String BookWalletTitle => MultiLingualStrings.BookWalletTitle;

        public static String BookUtilitiesTitle => MultiLingualStrings.BookUtilitiesTitle; 

        public static String BookOptionTitle => MultiLingualStrings.BookOptionTitle;

        public static String BookPaymentTitle => MultiLingualStrings.BookPaymentTitle;

        public static String SelectTripUtilities => MultiLingualStrings.SelectTripUtilities; 

        public static String WalletNotEnoughPopupTitle => MultiLingualStrings.WalletNotEnoughPopupTitle;

        public static String WalletNotEnoughPopupContent => MultiLingualStrings.WalletNotEnoughPopupContent;

        public static String DriverInfoTotalAmountMoney => MultiLingualStrings.DriverInfoTotalAmountMoney;

        public static String TotalPrice => MultiLingualStrings.TotalPrice;

        public static String DriverInfoEstimateTime => MultiLingualStrings.DriverInfoEstimateTime;

        public static String DriverInElectronicContact => MultiLingualStrings.DriverInElectronicContact;
        
        public static String DriverInfoContact => MultiLingualStrings.DriverInfoContact;

        public static String DriverInfoDate => MultiLingualStrings.DriverInfoDate;
        
        public static String Day => MultiLingualStrings.Day;

        public static String NoCarPopupContent => MultiLingualStrings.NoCarPopupContent;

        public static String NoCarBookACar => MultiLingualStrings.NoCarBookACar; 

        public static String BookOtherUserAlert => MultiLingualStrings.BookOtherUserAlert;

        public static String AccountDoesNotAllowBookForOther => MultiLingualStrings.AccountDoesNotAllowBookForOther; 

        public static String CardDoesNotAllowBookForOther => MultiLingualStrings.CardDoesNotAllowBookForOther;

        public static String BookForOtherNotSupport => MultiLingualStrings.BookForOtherNotSupport;

        public static String GetBookForOtherError => MultiLingualStrings.GetBookForOtherError;

        public static String BookOtherUserAlertDes => MultiLingualStrings.BookOtherUserAlertDes;

        public static String BookOtherUserAlertBtnYes => MultiLingualStrings.BookOtherUserAlertBtnYes; 

        public static String BookOtherUserPage => MultiLingualStrings.BookOtherUserPage;

        public static String BookOtherUserPageNameRequired => MultiLingualStrings.BookOtherUserPageNameRequired;

        public static String BookOtherUserPagePhoneRequired => MultiLingualStrings.BookOtherUserPagePhoneRequired;

        public static String BookOtherUserPageNameEmpty => MultiLingualStrings.BookOtherUserPageNameEmpty;

        public static String BookOtherUserInitBookComment => MultiLingualStrings.BookOtherUserInitBookComment;

        public static String BookOtherHistoryDeleteConfirm => MultiLingualStrings.BookOtherHistoryDeleteConfirm;

        public static String BookOtherHistoryPaymentNotSupport => MultiLingualStrings.BookOtherHistoryPaymentNotSupport;

        public static String BookOtherHistoryDeleteAlert => MultiLingualStrings.BookOtherHistoryDeleteAlert;

        public static String PayWithCardNotAvailable => MultiLingualStrings.PayWithCardNotAvailable;

        public static String PassengerPhoneNumberInput => MultiLingualStrings.PassengerPhoneNumberInput;
        
        public static String PassengerNameInput => MultiLingualStrings.PassengerNameInput;

        public static String BookForOtherConfirmSpanText => MultiLingualStrings.BookForOtherConfirmSpanText;

        public static String BookForOtherConfirm => MultiLingualStrings.BookForOtherConfirm;

        public static String AccountDoesNotHaveEnoughMoney => MultiLingualStrings.AccountDoesNotHaveEnoughMoney;

        public static String NotEnoughBalance2 => MultiLingualStrings.NotEnoughBalance2; 

        public static String CancelBookForOtherInfo => MultiLingualStrings.CancelBookForOtherInfo;

        public static String BookForOtherInfo => MultiLingualStrings.BookForOtherInfo;

        public static String CancelBookForOtherConfirm => MultiLingualStrings.CancelBookForOtherConfirm;

        public static String CompanyPromotionStatusFail => MultiLingualStrings.CompanyPromotionStatusFail;

        public static String ApplicableBrand => MultiLingualStrings.ApplicableBrand;

        public static String AllBrand => MultiLingualStrings.AllBrand;

        /// <summary>
        /// Resolved through GetString; WhereToGo further down is a direct resource read.
        /// </summary>
        public static String WhereLocation => GetString("WhereLocation", MultiLingualStrings.WhereLocation);

        public static String Hello => MultiLingualStrings.Hello; 

        /// <summary>
        /// The quick-booking prompt goes through GetString, so an app-name placeholder in it is
        /// filled. QuickBooking further up is a direct read.
        /// </summary>
        public static String DoYouWantToQuickBook => GetString("DoYouWantToQuickBook", MultiLingualStrings.DoYouWantToQuickBook); 

        public static String DeliveryPaymentTitle => MultiLingualStrings.DeliveryPaymentTitle;

        public static String DeliveryPaymentFeePrice => MultiLingualStrings.DeliveryPaymentFeePrice;

        public static String DeliveryPaymentPromotion => MultiLingualStrings.DeliveryPaymentPromotion;

        public static String DeliveryPaymentReturnGoods => MultiLingualStrings.DeliveryPaymentReturnGoods;

        public static String DeliveryPaymentDebtMoney => MultiLingualStrings.DeliveryPaymentDebtMoney;
        
        public static String PaymentPrice => MultiLingualStrings.PaymentPrice;
        
        public static String PaymentAdditionalFee => MultiLingualStrings.PaymentAdditionalFee;
        
        public static String PaymentPromotion => MultiLingualStrings.PaymentPromotion;
        
        public static String WaitingFee => MultiLingualStrings.WaitingFee; 
        
        public static String PaymentPay => MultiLingualStrings.PaymentPay;
        
        public static String PaymentDistance => MultiLingualStrings.PaymentDistance;

        public static String IncreseGroupNone => MultiLingualStrings.IncreseGroupNone;

        public static String IncreseGroupWeather => MultiLingualStrings.IncreseGroupWeather;

        public static String IncreseGroupWeight => MultiLingualStrings.IncreseGroupWeight;

        public static String IncreseGroupTime => MultiLingualStrings.IncreseGroupTime;

        public static String IncreseGroupDebit => MultiLingualStrings.IncreseGroupDebit;

        public static String IncreseGroupProductType => MultiLingualStrings.IncreseGroupProductType;

        public static String IncreseGroupLandmark => MultiLingualStrings.IncreseGroupLandmark;

        public static String IncreseGroupOther => MultiLingualStrings.IncreseGroupOther;

        public static String CanNotGetSurchargeMoney => MultiLingualStrings.CanNotGetSurchargeMoney;
        
        public static String PermissionCameraDesc => MultiLingualStrings.PermissionCameraDesc; 
        
        public static String AccessStoragePermissionSettingTitleR => MultiLingualStrings.AccessStoragePermissionSettingTitleR; 
        
        public static String AccessStoragePermissionSettingTitleT => MultiLingualStrings.AccessStoragePermissionSettingTitleT;

        public static String WrongOTP => MultiLingualStrings.WrongOTP;
        
        public static String EstimatedTotalAmountMoney => MultiLingualStrings.EstimatedTotalAmountMoney;
        
        public static String WhereToGo => MultiLingualStrings.WhereToGo;
        
        public static String BookSearchMapsAddress => MultiLingualStrings.BookSearchMapsAddress;
       
        public static String FromAddressTitle => MultiLingualStrings.FromAddressTitle;
        
        public static String ChoosePickupPoint => MultiLingualStrings.ChoosePickupPoint;

        public static String ChooseDstPoint => MultiLingualStrings.ChooseDstPoint;
       
        public static String PaymentManagement => MultiLingualStrings.PaymentManagement;
        
        public static String SrcAddressConfirm => MultiLingualStrings.SrcAddressConfirm; 

        public static String PickupPoint => MultiLingualStrings.PickupPoint;
        
        public static String PickupAt => MultiLingualStrings.PickupAt;
        
        public static String PickingYouUp => MultiLingualStrings.PickingYouUp;
        
        /// <summary>
        /// WellComeTitle and WelcomeTitle are separate properties with separate keys and separate
        /// resource entries, and both go through GetString. Changing one does not affect the other.
        /// </summary>
        public static String WellComeTitle => GetString("WellComeTitle", MultiLingualStrings.WellComeTitle);

        public static String WelcomeTitle => GetString("WelcomeTitle", MultiLingualStrings.WelcomeTitle);

        public static String UpdateFailed => MultiLingualStrings.UpdateFailed;
        
        public static String UpdateSucceed => MultiLingualStrings.UpdateSucceed; 
        
        public static String CardLimit => MultiLingualStrings.CardLimit; 
        
        public static String CardLimit2 => MultiLingualStrings.CardLimit2;
        
        public static String Serial => MultiLingualStrings.Serial; 
       
        public static String ReceiverName => MultiLingualStrings.ReceiverName;
        
        public static String CheckReceiverPhone => MultiLingualStrings.CheckReceiverPhone;
        
        public static String ReceiverPhone => MultiLingualStrings.ReceiverPhone;
        
        public static String PleaseEnterReceiverPhoneNumber => MultiLingualStrings.PleaseEnterReceiverPhoneNumber;
        
        public static String PleaseEnterMoneyAmount => MultiLingualStrings.PleaseEnterMoneyAmount;

        public static String GiftMoneyConfirmNotify => MultiLingualStrings.GiftMoneyConfirmNotify;

        public static String ReceiverAccount => MultiLingualStrings.ReceiverAccount;

        public static String CheckReceiverInfoFailed => MultiLingualStrings.CheckReceiverInfoFailed;

        public static String GiftMoneyFailed => MultiLingualStrings.GiftMoneyFailed; 
       
        public static String GiftMoneySucceeded => MultiLingualStrings.GiftMoneySucceeded; 
        
        public static String GiftLimit => MultiLingualStrings.GiftLimit;
        
        public static String ReceiveGiftMoney => MultiLingualStrings.ReceiveGiftMoney;
        
        public static String SetupNewPin => MultiLingualStrings.SetupNewPin; 
        
        public static String ReEnterNewPin => MultiLingualStrings.ReEnterNewPin;
        
        public static String ReEnterNewPin2 => MultiLingualStrings.ReEnterNewPin2;
        
        public static String PinLengthError => MultiLingualStrings.PinLengthError; 
        
        public static String ConfirmPinLengthError => MultiLingualStrings.ConfirmPinLengthError; 
        
        public static String ChangePinTitle => MultiLingualStrings.ChangePinTitle; 
        
        public static String ChangePinDescription => MultiLingualStrings.ChangePinDescription; 

        public static String ChangePinDescription2 => MultiLingualStrings.ChangePinDescription2;

        public static String ResetPin => MultiLingualStrings.ResetPin; 
        
        public static String PinDoesNotMatch => MultiLingualStrings.PinDoesNotMatch; 
        
        public static String PinCode => MultiLingualStrings.PinCode; 
        
        public static String PleaseEnter8Numbers => MultiLingualStrings.PleaseEnter8Numbers; 
        
        public static String ChangePinFailed => MultiLingualStrings.ChangePinFailed; 
        
        public static String ChangePinSucceed => MultiLingualStrings.ChangePinSucceed;
        
        public static String ChangePinFailed2 => MultiLingualStrings.ChangePinFailed2;
        
        public static String ChangePinSucceed2 => MultiLingualStrings.ChangePinSucceed2;
        
        public static String PinCode2 => MultiLingualStrings.PinCode2;
        
        public static String CurrentPinCode => MultiLingualStrings.CurrentPinCode;
        
        public static String PaymentPinInfo => MultiLingualStrings.PaymentPinInfo; 
        
        public static String SetupNewPin2 => MultiLingualStrings.SetupNewPin2; 
        
        public static String ChangePinSucceedDialog => MultiLingualStrings.ChangePinSucceedDialog;
        
        /// <summary>
        /// Resolved through GetString, so this fragment can carry "[AppName]" and receive the
        /// current name. A blank resolved text is returned unchanged.
        /// </summary>
        public static String OfApplication => GetString("OfApplication", MultiLingualStrings.OfApplication); 
        
        public static String PaymentMethod => MultiLingualStrings.PaymentMethod; 
      
        public static String CashPaymentMethod => MultiLingualStrings.CashPaymentMethod;

        public static String PaymentInternalCard => MultiLingualStrings.PaymentInternalCard;

        public static String PaymentByAppKh => MultiLingualStrings.PaymentByAppKh;

        public static String TaxiClock => MultiLingualStrings.TaxiClock;

        public static String PayAccordingTo => MultiLingualStrings.PayAccordingTo;

        public static String PayAccordingToApp => MultiLingualStrings.PayAccordingToApp;

        public static String NoDestinationBookNotify => MultiLingualStrings.NoDestinationBookNotify;

        public static String UpdateNewReceiver => MultiLingualStrings.UpdateNewReceiver;

        public static String AboutVersion => MultiLingualStrings.AboutVersion;

        public static String UnavailablePaymentMethod => MultiLingualStrings.UnavailablePaymentMethod;

        public static String ChangeToCashPaymentHint => MultiLingualStrings.ChangeToCashPaymentHint;

        public static String PleaseSelectPickupPoint => MultiLingualStrings.PleaseSelectPickupPoint;
        
        public static String TotalSurcharge => MultiLingualStrings.TotalSurcharge; 
        
        public static String PrivacyPolicy => MultiLingualStrings.PrivacyPolicy;

        public static String And => MultiLingualStrings.And; 
       
        public static String PermissionCameraDisableDesc => MultiLingualStrings.PermissionCameraDisableDesc; 
        
        public static String FlashLight => MultiLingualStrings.FlashLight;

        public static String CardDetailStr => MultiLingualStrings.CardDetailStr;
        
        public static String SerialStr => MultiLingualStrings.SerialStr;
        
        public static String ExpireDateStr => MultiLingualStrings.ExpireDateStr;

        public static String CardType => MultiLingualStrings.CardType;
        
        public static String ExpireCardType => MultiLingualStrings.ExpireCardType;
        
        public static String CustomerPartner => MultiLingualStrings.CustomerPartner; 
        
        public static String TripInfo => MultiLingualStrings.TripInfo;
        
        public static String TripTime => MultiLingualStrings.TripTime;
        
        public static String TripPayment => MultiLingualStrings.TripPayment;
        
        public static String TripCode => MultiLingualStrings.TripCode;
        
        public static String NotesTitle => MultiLingualStrings.NotesTitle; 
        
        public static String InternalCardTotalMoney => MultiLingualStrings.InternalCardTotalMoney;

        public static String SNoteFragmentInputLabel => MultiLingualStrings.SNoteFragmentInputLabel; 

        public static String PostpaidCard => MultiLingualStrings.PostpaidCard; 
        public static String PrepaidCard => MultiLingualStrings.PrepaidCard;
        
        public static String PostpaidCardMaxMoney => MultiLingualStrings.PostpaidCardMaxMoney;

        public static String PostpaidCardUnLimit => MultiLingualStrings.PostpaidCardUnLimit;
        
        public static String PaymentInternalCardPayFail => MultiLingualStrings.PaymentInternalCardPayFail;
        
        public static String PaymentInternalCardPaySuccess => MultiLingualStrings.PaymentInternalCardPaySuccess;
        
        public static String CannotScanQrCode => MultiLingualStrings.CannotScanQrCode;
        
        public static String LabelScanQrCode => MultiLingualStrings.LabelScanQrCode;
        
        public static String ScanQrCodeDescription => MultiLingualStrings.ScanQrCodeDescription;
        
        public static String SignUpMemberCardButton => MultiLingualStrings.SignUpMemberCardButton;
       
        public static String LinkMemberCardButton => MultiLingualStrings.LinkMemberCardButton;

        public static String ChooseTime => MultiLingualStrings.ChooseTime; 

        public static String MemberNameRequired => MultiLingualStrings.MemberNameRequired;

        public static String MemberCardPhoneRequired => MultiLingualStrings.MemberCardPhoneRequired; 

        public static String Customer => MultiLingualStrings.Customer;

        public static String Gender => MultiLingualStrings.Gender;

        public static String Male => MultiLingualStrings.Male;

        public static String Female => MultiLingualStrings.Female;

        public static String Birthday => MultiLingualStrings.Birthday; 

        public static String Email => MultiLingualStrings.Email;

        public static String BookForYou => MultiLingualStrings.BookForYou;

        public static String OpenDate => MultiLingualStrings.OpenDate;

        public static String DueDate => MultiLingualStrings.DueDate;

        public static String ContractCode => MultiLingualStrings.ContractCode;

        public static String Note => MultiLingualStrings.Note; 

        public static String CardClass => MultiLingualStrings.CardClass;

        public static String GetOtpFail => MultiLingualStrings.GetOtpFail;

        public static String EnterCardOtpCode => MultiLingualStrings.EnterCardOtpCode;

        public static String OtpCodeIncorrect => MultiLingualStrings.OtpCodeIncorrect;

        public static String ConfirmMethod => MultiLingualStrings.ConfirmMethod;

        public static String ConfirmRegister => MultiLingualStrings.ConfirmRegister;

        public static String ConfirmLink => MultiLingualStrings.ConfirmLink;

        public static String CardRequireOtp => MultiLingualStrings.CardRequireOtp;

        public static String LinkMemberCard => MultiLingualStrings.LinkMemberCard;

        public static String AcceptRegisterMemberCard => MultiLingualStrings.AcceptRegisterMemberCard;

        public static String CreateCardFail => MultiLingualStrings.CreateCardFail;

        public static String RegisterCardFalse => MultiLingualStrings.RegisterCardFalse;

        public static String ChooseCardToLink => MultiLingualStrings.ChooseCardToLink;

        public static String ValidateCardError => MultiLingualStrings.ValidateCardError;

        public static String ReSendOtpCodeError => MultiLingualStrings.ReSendOtpCodeError;

        public static String CreateCardSuccess => MultiLingualStrings.CreateCardSuccess;

        public static String UserVerifyTryOtpCodeBtn => MultiLingualStrings.UserVerifyTryOtpCodeBtn; 

        public static String ValidateCardAlert => MultiLingualStrings.ValidateCardAlert; 

        public static String CreateMemberCardTitle => MultiLingualStrings.CreateMemberCardTitle; 

        public static String ConfirmAssociateCard => MultiLingualStrings.ConfirmAssociateCard;

        public static String LinkMemberCardTitle => MultiLingualStrings.LinkMemberCardTitle; 

        public static String WorkLeaveDateTimeLtCurrentDate => MultiLingualStrings.WorkLeaveDateTimeLtCurrentDate; 

        public static String ValidateMemberName => MultiLingualStrings.ValidateMemberName; 

        public static String ValidatePhoneNumber => MultiLingualStrings.ValidatePhoneNumber; 

        public static String ValidateCorrectPhoneNumber => MultiLingualStrings.ValidateCorrectPhoneNumber; 

        public static String ValidateCorrectEmail => MultiLingualStrings.ValidateCorrectEmail; 

        public static String ConfirmAssociateAsk => MultiLingualStrings.ConfirmAssociateAsk; 

        public static String AlertValidateOtp => MultiLingualStrings.AlertValidateOtp;

        public static String CardWrongOtp => MultiLingualStrings.CardWrongOtp;

        public static String AddAccountInfo => MultiLingualStrings.AddAccountInfo;

        public static String CalculatedByTaxiClock => MultiLingualStrings.CalculatedByTaxiClock; 
        
        public static String BtnOk => MultiLingualStrings.BtnOk; 
        
        public static String BtnAsk => MultiLingualStrings.BtnAsk;
        
        public static String BtnSetting => MultiLingualStrings.BtnSetting;

        public static String SConfirmNotNetwork => MultiLingualStrings.SConfirmNotNetwork;

        public static String ErrorViewDescription => MultiLingualStrings.ErrorViewDescription;

        public static String ErrorCodeApiNotFound404 => MultiLingualStrings.ErrorCodeApiNotFound404;

        public static String ErrorViewRetryBtn => MultiLingualStrings.ErrorViewRetryBtn;

        public static String NoResult => MultiLingualStrings.NoResult;

        public static String SWaitingConnectedGps => MultiLingualStrings.SWaitingConnectedGps;

        public static String SGpsNetworkNotGetLocation => MultiLingualStrings.SGpsNetworkNotGetLocation;

        /// <summary>
        /// The property and resource names differ: NotServerInfo returns
        /// MultiLingualStrings.SNotServerInfo, while NotServerInfor further up returns
        /// MultiLingualStrings.NotServerInfor.
        /// </summary>
        public static String NotServerInfo => MultiLingualStrings.SNotServerInfo;

        public static String ClientError => MultiLingualStrings.ClientError;

        public static String InvalidData => MultiLingualStrings.InvalidData;

        public static String BackButtonTitle => MultiLingualStrings.BackButtonTitle; 

        public static String SfDateTimePickerYear => MultiLingualStrings.SfDateTimePickerYear; 

        public static String SfDateTimePickerMonth => MultiLingualStrings.SfDateTimePickerMonth;

        public static String SfDateTimePickerDay => MultiLingualStrings.SfDateTimePickerDay;

        public static String SfDateTimePickerHour => MultiLingualStrings.SfDateTimePickerHour;

        public static String SfDateTimePickerMinute => MultiLingualStrings.SfDateTimePickerMinute; 

        public static String DialogTitle => MultiLingualStrings.DialogTitle; 

        public static String LinkNotSupport => MultiLingualStrings.LinkNotSupport; 

        public static String RequireChrome => MultiLingualStrings.RequireChrome; 

        public static String DoYouWant => MultiLingualStrings.DoYouWant;

        /// <summary>
        /// Alias of BtnCancel2, declared below. Reading it goes through that property, so both
        /// return the same text. Declaration order does not matter for static properties.
        /// </summary>
        public static String CancelStatus => BtnCancel2; 

        public static String ThisBooking => MultiLingualStrings.ThisBooking;

        public static String BtnCancel2 => MultiLingualStrings.BtnCancel2; 

        public static String NotCancel => MultiLingualStrings.NotCancel;

        public static String ScanQrCodeNotBookId => MultiLingualStrings.ScanQrCodeNotBookId;

        public static String SelfCheckout => MultiLingualStrings.SelfCheckout;

        public static String ListBookForOther => MultiLingualStrings.ListBookForOther;

        public static String SendConfirmSucceed => MultiLingualStrings.SendConfirmSucceed;

        public static String RejectStatus => MultiLingualStrings.RejectStatus;

        public static String RejectedStatus => MultiLingualStrings.RejectedStatus;

        public static String VerifiedStatus => MultiLingualStrings.VerifiedStatus;
        
        public static String VerifyingStatus => MultiLingualStrings.VerifyingStatus;

        public static String VerifyReferenceCode => MultiLingualStrings.VerifyReferenceCode;

        public static String VerifyReferenceCodeDescription => MultiLingualStrings.VerifyReferenceCodeDescription;

        public static String YourRefCode => MultiLingualStrings.YourRefCode;

        public static String CantEnterYourRefCode => MultiLingualStrings.CantEnterYourRefCode;

        public static String ListAssociateCard => MultiLingualStrings.ListAssociateCard;

        public static String CardOwnerName => MultiLingualStrings.CardOwnerName;

        public static String UpdateUserInfoMessage => StringResourceUtils.GetResourceReplace(MultiLingualStrings.UpdateUserInfoMessage);

        public static String TipLabel => MultiLingualStrings.TipLabel;

        public static String TipMoney => MultiLingualStrings.TipMoney;

        public static String InputMoney => MultiLingualStrings.InputMoney;

        public static String TipHint => MultiLingualStrings.TipHint;

        public static String VerifyReferredCode => MultiLingualStrings.VerifyReferredCode;

        public static String NotEnteredReferenceCode => MultiLingualStrings.NotEnteredReferenceCode;

        public static String VerifySucceed => MultiLingualStrings.VerifySucceed;

        public static String RejectSucceed => MultiLingualStrings.RejectSucceed;

        public static String AccountNotExist => MultiLingualStrings.AccountNotExist;

        public static String ContactSupport => MultiLingualStrings.ContactSupport;

        public static String LockedStatus => MultiLingualStrings.LockedStatus;

        public static String ReferCodeLocked => MultiLingualStrings.ReferCodeLocked;
        
        public static String RatingFragmentTopTitle => MultiLingualStrings.RatingFragmentTopTitle;

        public static String CopiedContent => MultiLingualStrings.CopiedContent;

        /// <summary>
        /// Read from CoreStore.Current on every access, so the app name is not cached here, and
        /// CoreStore.Current must be set before any text that needs the name is read. GetString and
        /// both GetStrings overloads read it only for strings that contain '['.
        /// </summary>
        public static String AppName => CoreStore.Current.AppName;

        /// <summary>
        /// Resolves a keyed text: the key and the resource text go to GetMultiLanguageString, and
        /// the chosen text has "[AppName]" replaced. For instance, if the chosen text is "Welcome
        /// to [AppName]" and AppName is "Demo", the result is "Welcome to Demo".
        /// </summary>
        public static String GetString(string keyName, string multi) {
            var str = GetMultiLanguageString(keyName, multi);
            // Null, empty and whitespace-only results are returned as they are. A null from the
            // lookup reaches the caller unchanged, and AppName is not read.
            if (string.IsNullOrWhiteSpace(str)) return str;
            // The ordinal search for '[' is a quick check that skips the Replace call and the
            // AppName read for text without brackets. In text with other bracketed tokens, only
            // "[AppName]" is replaced and the other tokens stay as written.
            return str.IndexOf("[", StringComparison.Ordinal) != -1
                ? str.Replace("[AppName]", AppName)
                : str;
        }

        /// <summary>
        /// List variant used by the multi-line properties. params lets callers pass one array per
        /// language, and GetLanguageStrings decides from the key and those arrays which lines come
        /// back. Every line is copied into a new List, so changing the returned list does not touch
        /// the literal arrays.
        /// </summary>
        public static List<string> GetStrings(string keyName, params string[][] list) {
            var v = GetLanguageStrings(keyName, list);
            var lst = new List<string>();
            foreach (var str in v) {
                // Same '[' check as in GetString, applied per line: lines without a bracket are
                // added unchanged.
                var index = str.IndexOf("[", StringComparison.Ordinal);
                lst.Add(index != -1 ? str.Replace("[AppName]", AppName) : str);
            }

            // The list has the same count and order as the sequence GetLanguageStrings returned.
            return lst;
        }
        /// <summary>
        /// Array variant without a key. GetDefaultString picks from the Vietnamese, English and
        /// Chinese arrays; the English and Chinese arrays may be omitted and then default to null.
        /// The lines are returned with "[AppName]" replaced the same way.
        /// </summary>
        public static string[] GetStrings(string[] vn, string[] en = null, string[] zh = null) {
            var v = GetDefaultString(vn, en, zh);
            // A null or zero-length choice is returned as it is, so this overload can hand null to
            // its callers, unlike the List overload above, which constructs a fresh list.
            if (v == null||v.Length == 0) return v;

            var lst = new List<string>();
            foreach (var str in v)
            {
                var index = str.IndexOf("[", StringComparison.Ordinal);
                lst.Add(index != -1 ? str.Replace("[AppName]", AppName) : str);
            }

            // Copies the substituted lines into a new array of the same length and order, leaving
            // the array from GetDefaultString unchanged.
            return lst.ToArray();
        }
    }
}
