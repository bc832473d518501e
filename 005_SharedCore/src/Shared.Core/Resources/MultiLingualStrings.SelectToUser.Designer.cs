namespace Shared.Core.Resources {
    internal partial class MultiLingualStrings {
        
        internal static string SelectTripUtilities {
            get {
                return ResourceManager.GetString("SelectTripUtilities", resourceCulture);
            }
        }
        
        internal static string SelectVehicleTitle {
            get {
                return ResourceManager.GetString("SelectVehicleTitle", resourceCulture);
            }
        }
        
        internal static string SelfCheckout {
            get {
                return ResourceManager.GetString("SelfCheckout", resourceCulture);
            }
        }
        
        internal static string SendConfirmSucceed {
            get {
                return ResourceManager.GetString("SendConfirmSucceed", resourceCulture);
            }
        }
        
        internal static string SenderDeliveryFail {
            get {
                return ResourceManager.GetString("SenderDeliveryFail", resourceCulture);
            }
        }
        
        internal static string SenderDeliverySuccess {
            get {
                return ResourceManager.GetString("SenderDeliverySuccess", resourceCulture);
            }
        }
        
        internal static string SenderPaymentAlertSuccess {
            get {
                return ResourceManager.GetString("SenderPaymentAlertSuccess", resourceCulture);
            }
        }
        
        internal static string SentOrderFail {
            get {
                return ResourceManager.GetString("SentOrderFail", resourceCulture);
            }
        }
        
        internal static string SentOrderSuccess {
            get {
                return ResourceManager.GetString("SentOrderSuccess", resourceCulture);
            }
        }
        
        internal static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        internal static string SerialStr {
            get {
                return ResourceManager.GetString("SerialStr", resourceCulture);
            }
        }
        
        internal static string ServerWaitingRetry {
            get {
                return ResourceManager.GetString("ServerWaitingRetry", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SetupNewPin {
            get {
                return ResourceManager.GetString("SetupNewPin", resourceCulture);
            }
        }
        
        internal static string SetupNewPin2 {
            get {
                return ResourceManager.GetString("SetupNewPin2", resourceCulture);
            }
        }
        
        internal static string SfDateTimePickerDay {
            get {
                return ResourceManager.GetString("SfDateTimePickerDay", resourceCulture);
            }
        }
        
        internal static string SfDateTimePickerHour {
            get {
                return ResourceManager.GetString("SfDateTimePickerHour", resourceCulture);
            }
        }
        
        internal static string SfDateTimePickerMinute {
            get {
                return ResourceManager.GetString("SfDateTimePickerMinute", resourceCulture);
            }
        }
        
        internal static string SfDateTimePickerMonth {
            get {
                return ResourceManager.GetString("SfDateTimePickerMonth", resourceCulture);
            }
        }
        
        internal static string SfDateTimePickerYear {
            get {
                return ResourceManager.GetString("SfDateTimePickerYear", resourceCulture);
            }
        }
        
        internal static string SFeedback {
            get {
                return ResourceManager.GetString("SFeedback", resourceCulture);
            }
        }
        
        internal static string SFeedbackAddImage {
            get {
                return ResourceManager.GetString("SFeedbackAddImage", resourceCulture);
            }
        }
        
        internal static string SFeedbackAlbumImage {
            get {
                return ResourceManager.GetString("SFeedbackAlbumImage", resourceCulture);
            }
        }
        
        internal static string SFeedbackButton {
            get {
                return ResourceManager.GetString("SFeedbackButton", resourceCulture);
            }
        }
        
        internal static string SFeedbackCameraImage {
            get {
                return ResourceManager.GetString("SFeedbackCameraImage", resourceCulture);
            }
        }
        
        internal static string SFeedbackContent {
            get {
                return ResourceManager.GetString("SFeedbackContent", resourceCulture);
            }
        }
        
        internal static string SFeedbackHotline {
            get {
                return ResourceManager.GetString("SFeedbackHotline", resourceCulture);
            }
        }
        
        internal static string SFeedbackMainTitle {
            get {
                return ResourceManager.GetString("SFeedbackMainTitle", resourceCulture);
            }
        }
        
        internal static string SFeedbackNoHotline {
            get {
                return ResourceManager.GetString("SFeedbackNoHotline", resourceCulture);
            }
        }
        
        internal static string SFeedbackSelectMode {
            get {
                return ResourceManager.GetString("SFeedbackSelectMode", resourceCulture);
            }
        }
        
        internal static string SFeedbackSend {
            get {
                return ResourceManager.GetString("SFeedbackSend", resourceCulture);
            }
        }
        
        internal static string SFeedbackSendFail {
            get {
                return ResourceManager.GetString("SFeedbackSendFail", resourceCulture);
            }
        }
        
        internal static string SFeedbackSendSuccess {
            get {
                return ResourceManager.GetString("SFeedbackSendSuccess", resourceCulture);
            }
        }
        
        internal static string SFeedbackTitle {
            get {
                return ResourceManager.GetString("SFeedbackTitle", resourceCulture);
            }
        }
        
        internal static string SFeedbackValidateContent {
            get {
                return ResourceManager.GetString("SFeedbackValidateContent", resourceCulture);
            }
        }
        
        internal static string SFeedbackValidateTitle {
            get {
                return ResourceManager.GetString("SFeedbackValidateTitle", resourceCulture);
            }
        }
        
        internal static string SGpsNetworkNotGetLocation {
            get {
                return ResourceManager.GetString("SGpsNetworkNotGetLocation", resourceCulture);
            }
        }
        
        internal static string ShareDetailTheTrip {
            get {
                return ResourceManager.GetString("ShareDetailTheTrip", resourceCulture);
            }
        }
        
        internal static string ShareFacebookSuccess {
            get {
                return ResourceManager.GetString("ShareFacebookSuccess", resourceCulture);
            }
        }
        
        internal static string ShareTheTrip {
            get {
                return ResourceManager.GetString("ShareTheTrip", resourceCulture);
            }
        }
        
        internal static string ShowAll {
            get {
                return ResourceManager.GetString("ShowAll", resourceCulture);
            }
        }
        
        internal static string ShowDriverInformation {
            get {
                return ResourceManager.GetString("ShowDriverInformation", resourceCulture);
            }
        }
        
        internal static string ShowDriverInformationV2 {
            get {
                return ResourceManager.GetString("ShowDriverInformationV2", resourceCulture);
            }
        }
        
        internal static string SignUpMemberCardButton {
            get {
                return ResourceManager.GetString("SignUpMemberCardButton", resourceCulture);
            }
        }
        
        internal static string Silver {
            get {
                return ResourceManager.GetString("Silver", resourceCulture);
            }
        }
        
        internal static string SilverMember {
            get {
                return ResourceManager.GetString("SilverMember", resourceCulture);
            }
        }
        
        internal static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        
        internal static string SloganName {
            get {
                return ResourceManager.GetString("SloganName", resourceCulture);
            }
        }
        
        internal static string SNoConnectedServer {
            get {
                return ResourceManager.GetString("SNoConnectedServer", resourceCulture);
            }
        }
        
        internal static string SNoSearchResult {
            get {
                return ResourceManager.GetString("SNoSearchResult", resourceCulture);
            }
        }
        
        internal static string SNoteFragmentInputLabel {
            get {
                return ResourceManager.GetString("SNoteFragmentInputLabel", resourceCulture);
            }
        }
        
        internal static string SNotServerInfo {
            get {
                return ResourceManager.GetString("SNotServerInfo", resourceCulture);
            }
        }
        
        internal static string SOverLong {
            get {
                return ResourceManager.GetString("SOverLong", resourceCulture);
            }
        }
        
        internal static string SrcAddressConfirm {
            get {
                return ResourceManager.GetString("SrcAddressConfirm", resourceCulture);
            }
        }
        
        internal static string SrcAddressDisplay {
            get {
                return ResourceManager.GetString("SrcAddressDisplay", resourceCulture);
            }
        }
        
        internal static string SRemoveAccSendFail {
            get {
                return ResourceManager.GetString("SRemoveAccSendFail", resourceCulture);
            }
        }
        
        internal static string SSearchAddressHome {
            get {
                return ResourceManager.GetString("SSearchAddressHome", resourceCulture);
            }
        }
        
        internal static string SSearchAddressOffice {
            get {
                return ResourceManager.GetString("SSearchAddressOffice", resourceCulture);
            }
        }
        
        internal static string SSearchAddressSchool {
            get {
                return ResourceManager.GetString("SSearchAddressSchool", resourceCulture);
            }
        }
        
        internal static string SSearchAddressWork {
            get {
                return ResourceManager.GetString("SSearchAddressWork", resourceCulture);
            }
        }
        
        internal static string SSearchFromTitle {
            get {
                return ResourceManager.GetString("SSearchFromTitle", resourceCulture);
            }
        }
        
        internal static string SSearchGoogleAlert {
            get {
                return ResourceManager.GetString("SSearchGoogleAlert", resourceCulture);
            }
        }
        
        internal static string SSearchGoogleAlertSupportCskh {
            get {
                return ResourceManager.GetString("SSearchGoogleAlertSupportCskh", resourceCulture);
            }
        }
        
        internal static string SSearchGoogleGetDetailError {
            get {
                return ResourceManager.GetString("SSearchGoogleGetDetailError", resourceCulture);
            }
        }
        
        internal static string SSearchGoogleInput {
            get {
                return ResourceManager.GetString("SSearchGoogleInput", resourceCulture);
            }
        }
        
        internal static string SSearchLittle3Char {
            get {
                return ResourceManager.GetString("SSearchLittle3Char", resourceCulture);
            }
        }
        
        internal static string SSearchMapTabTitle {
            get {
                return ResourceManager.GetString("SSearchMapTabTitle", resourceCulture);
            }
        }
        
        internal static string SSearchTitle {
            get {
                return ResourceManager.GetString("SSearchTitle", resourceCulture);
            }
        }
        
        internal static string SSearchToTitle {
            get {
                return ResourceManager.GetString("SSearchToTitle", resourceCulture);
            }
        }
        
        internal static string SSupport {
            get {
                return ResourceManager.GetString("SSupport", resourceCulture);
            }
        }
        
        internal static string SSupportUse {
            get {
                return ResourceManager.GetString("SSupportUse", resourceCulture);
            }
        }
        
        internal static string SSupportUseNotNetwork {
            get {
                return ResourceManager.GetString("SSupportUseNotNetwork", resourceCulture);
            }
        }
        
        internal static string StatusCancelled {
            get {
                return ResourceManager.GetString("StatusCancelled", resourceCulture);
            }
        }
        
        internal static string StatusPromotion {
            get {
                return ResourceManager.GetString("StatusPromotion", resourceCulture);
            }
        }
        
        internal static string StatusSuccessful {
            get {
                return ResourceManager.GetString("StatusSuccessful", resourceCulture);
            }
        }
        
        internal static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        internal static string SupportAbout {
            get {
                return ResourceManager.GetString("SupportAbout", resourceCulture);
            }
        }
        
        internal static string SupportEmpty {
            get {
                return ResourceManager.GetString("SupportEmpty", resourceCulture);
            }
        }
        
        internal static string SupportTitle {
            get {
                return ResourceManager.GetString("SupportTitle", resourceCulture);
            }
        }
        
        internal static string SUsePromotion {
            get {
                return ResourceManager.GetString("SUsePromotion", resourceCulture);
            }
        }
        
        internal static string SUsePromotionAfter {
            get {
                return ResourceManager.GetString("SUsePromotionAfter", resourceCulture);
            }
        }
        
        internal static string SWaitingConnectedGps {
            get {
                return ResourceManager.GetString("SWaitingConnectedGps", resourceCulture);
            }
        }
        
        internal static string SWalletTypeNotSupport {
            get {
                return ResourceManager.GetString("SWalletTypeNotSupport", resourceCulture);
            }
        }
        
        internal static string Switchboard {
            get {
                return ResourceManager.GetString("Switchboard", resourceCulture);
            }
        }
        
        internal static string SwitchboardV2 {
            get {
                return ResourceManager.GetString("SwitchboardV2", resourceCulture);
            }
        }
        
        internal static string SyncDataFail {
            get {
                return ResourceManager.GetString("SyncDataFail", resourceCulture);
            }
        }
        
        internal static string SyncDataFailByZalmerex {
            get {
                return ResourceManager.GetString("SyncDataFailByZalmerex", resourceCulture);
            }
        }
        
        internal static string SyncWaiting {
            get {
                return ResourceManager.GetString("SyncWaiting", resourceCulture);
            }
        }
        
        internal static string SyncWaitingRetry {
            get {
                return ResourceManager.GetString("SyncWaitingRetry", resourceCulture);
            }
        }
        
        internal static string SyncWaitingTitle {
            get {
                return ResourceManager.GetString("SyncWaitingTitle", resourceCulture);
            }
        }
        
        internal static string SystemReceivedOrder {
            get {
                return ResourceManager.GetString("SystemReceivedOrder", resourceCulture);
            }
        }
        
        internal static string TapToZoom {
            get {
                return ResourceManager.GetString("TapToZoom", resourceCulture);
            }
        }
        
        internal static string TaxiBackAToB {
            get {
                return ResourceManager.GetString("TaxiBackAToB", resourceCulture);
            }
        }
        
        internal static string TaxiBackAToBSub {
            get {
                return ResourceManager.GetString("TaxiBackAToBSub", resourceCulture);
            }
        }
        
        internal static string TaxiBackMoney {
            get {
                return ResourceManager.GetString("TaxiBackMoney", resourceCulture);
            }
        }
        
        internal static string TaxiBackMoneyVn {
            get {
                return ResourceManager.GetString("TaxiBackMoneyVn", resourceCulture);
            }
        }
        
        internal static string TaxiBackSale {
            get {
                return ResourceManager.GetString("TaxiBackSale", resourceCulture);
            }
        }
        
        internal static string TaxiBackTaxi {
            get {
                return ResourceManager.GetString("TaxiBackTaxi", resourceCulture);
            }
        }
        
        internal static string TaxiBackTimeWaiting {
            get {
                return ResourceManager.GetString("TaxiBackTimeWaiting", resourceCulture);
            }
        }
        
        internal static string TaxiClock {
            get {
                return ResourceManager.GetString("TaxiClock", resourceCulture);
            }
        }
        
        internal static string TaxiEstimatesAToB {
            get {
                return ResourceManager.GetString("TaxiEstimatesAToB", resourceCulture);
            }
        }
        
        internal static string TaxiFareSuggest {
            get {
                return ResourceManager.GetString("TaxiFareSuggest", resourceCulture);
            }
        }
        
        internal static string TaxiPriceEmpty {
            get {
                return ResourceManager.GetString("TaxiPriceEmpty", resourceCulture);
            }
        }
        
        internal static string TaxiPriceNote {
            get {
                return ResourceManager.GetString("TaxiPriceNote", resourceCulture);
            }
        }
        
        internal static string TaxiPriceTitle {
            get {
                return ResourceManager.GetString("TaxiPriceTitle", resourceCulture);
            }
        }
        
        internal static string TaxiProceedingMenuTitle {
            get {
                return ResourceManager.GetString("TaxiProceedingMenuTitle", resourceCulture);
            }
        }
        
        internal static string TaxiTitle {
            get {
                return ResourceManager.GetString("TaxiTitle", resourceCulture);
            }
        }
        
        internal static string TermAndPolicy {
            get {
                return ResourceManager.GetString("TermAndPolicy", resourceCulture);
            }
        }
        
        internal static string TermOfUsed {
            get {
                return ResourceManager.GetString("TermOfUsed", resourceCulture);
            }
        }
        
        internal static string ThankYou {
            get {
                return ResourceManager.GetString("ThankYou", resourceCulture);
            }
        }
        
        internal static string ThankYouContent {
            get {
                return ResourceManager.GetString("ThankYouContent", resourceCulture);
            }
        }
        
        internal static string ThankYouTitle {
            get {
                return ResourceManager.GetString("ThankYouTitle", resourceCulture);
            }
        }
        
        internal static string ThisBooking {
            get {
                return ResourceManager.GetString("ThisBooking", resourceCulture);
            }
        }
        
        internal static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        internal static string TimePaymentCard {
            get {
                return ResourceManager.GetString("TimePaymentCard", resourceCulture);
            }
        }
        
        internal static string TipHint {
            get {
                return ResourceManager.GetString("TipHint", resourceCulture);
            }
        }
        
        internal static string TipLabel {
            get {
                return ResourceManager.GetString("TipLabel", resourceCulture);
            }
        }
        
        internal static string TipMoney {
            get {
                return ResourceManager.GetString("TipMoney", resourceCulture);
            }
        }
        
        internal static string TitleDetailHistory {
            get {
                return ResourceManager.GetString("TitleDetailHistory", resourceCulture);
            }
        }
        
        internal static string TitleMarkerCenterNoCar {
            get {
                return ResourceManager.GetString("TitleMarkerCenterNoCar", resourceCulture);
            }
        }
        
        internal static string TitleNotSupport {
            get {
                return ResourceManager.GetString("TitleNotSupport", resourceCulture);
            }
        }
        
        internal static string ToDate {
            get {
                return ResourceManager.GetString("ToDate", resourceCulture);
            }
        }
        
        internal static string TopUpPromotion {
            get {
                return ResourceManager.GetString("TopUpPromotion", resourceCulture);
            }
        }
        
        internal static string TopUpToCard {
            get {
                return ResourceManager.GetString("TopUpToCard", resourceCulture);
            }
        }
        
        internal static string TotalPoint {
            get {
                return ResourceManager.GetString("TotalPoint", resourceCulture);
            }
        }
        
        internal static string TotalPrice {
            get {
                return ResourceManager.GetString("TotalPrice", resourceCulture);
            }
        }
        
        internal static string TotalSurcharge {
            get {
                return ResourceManager.GetString("TotalSurcharge", resourceCulture);
            }
        }
        
        internal static string TrackingLog {
            get {
                return ResourceManager.GetString("TrackingLog", resourceCulture);
            }
        }
        
        internal static string TransactionHistory {
            get {
                return ResourceManager.GetString("TransactionHistory", resourceCulture);
            }
        }
        
        internal static string TransferMoneyChooseMoneyTitle {
            get {
                return ResourceManager.GetString("TransferMoneyChooseMoneyTitle", resourceCulture);
            }
        }
        
        internal static string TransferMoneyInputMoneyTitle {
            get {
                return ResourceManager.GetString("TransferMoneyInputMoneyTitle", resourceCulture);
            }
        }
        
        internal static string TripCode {
            get {
                return ResourceManager.GetString("TripCode", resourceCulture);
            }
        }
        
        internal static string TripComplete {
            get {
                return ResourceManager.GetString("TripComplete", resourceCulture);
            }
        }
        
        internal static string TripInfo {
            get {
                return ResourceManager.GetString("TripInfo", resourceCulture);
            }
        }
        
        internal static string TripInProgress {
            get {
                return ResourceManager.GetString("TripInProgress", resourceCulture);
            }
        }
        
        internal static string TripPayment {
            get {
                return ResourceManager.GetString("TripPayment", resourceCulture);
            }
        }
        
        internal static string TripStatus {
            get {
                return ResourceManager.GetString("TripStatus", resourceCulture);
            }
        }
        
        internal static string TripTime {
            get {
                return ResourceManager.GetString("TripTime", resourceCulture);
            }
        }
        
        internal static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        internal static string UnavailablePaymentMethod {
            get {
                return ResourceManager.GetString("UnavailablePaymentMethod", resourceCulture);
            }
        }
        
        internal static string UpdateFailed {
            get {
                return ResourceManager.GetString("UpdateFailed", resourceCulture);
            }
        }
        
        internal static string UpdateGoogleService {
            get {
                return ResourceManager.GetString("UpdateGoogleService", resourceCulture);
            }
        }
        
        internal static string UpdateNewReceiver {
            get {
                return ResourceManager.GetString("UpdateNewReceiver", resourceCulture);
            }
        }
        
        internal static string UpdateSoftware {
            get {
                return ResourceManager.GetString("UpdateSoftware", resourceCulture);
            }
        }
        
        internal static string UpdateSucceed {
            get {
                return ResourceManager.GetString("UpdateSucceed", resourceCulture);
            }
        }
        
        internal static string UpdateUserInfoMessage {
            get {
                return ResourceManager.GetString("UpdateUserInfoMessage", resourceCulture);
            }
        }
        
        internal static string UpdatingSoftware {
            get {
                return ResourceManager.GetString("UpdatingSoftware", resourceCulture);
            }
        }
        
        internal static string UpdatingSoftwareEnd {
            get {
                return ResourceManager.GetString("UpdatingSoftwareEnd", resourceCulture);
            }
        }
        
        internal static string UpdatingSoftwareStart {
            get {
                return ResourceManager.GetString("UpdatingSoftwareStart", resourceCulture);
            }
        }
        
        internal static string UserAddressDefault {
            get {
                return ResourceManager.GetString("UserAddressDefault", resourceCulture);
            }
        }
        
        internal static string UserAddressDefaultRequired {
            get {
                return ResourceManager.GetString("UserAddressDefaultRequired", resourceCulture);
            }
        }
        
        internal static string UserCreateInputError {
            get {
                return ResourceManager.GetString("UserCreateInputError", resourceCulture);
            }
        }
        
        internal static string UserCreateMessageEight {
            get {
                return ResourceManager.GetString("UserCreateMessageEight", resourceCulture);
            }
        }
        
        internal static string UserCreateMessageNine {
            get {
                return ResourceManager.GetString("UserCreateMessageNine", resourceCulture);
            }
        }
        
        internal static string UserCreateMessageNineSub {
            get {
                return ResourceManager.GetString("UserCreateMessageNineSub", resourceCulture);
            }
        }
        
        internal static string UserDashboard {
            get {
                return ResourceManager.GetString("UserDashboard", resourceCulture);
            }
        }
        
        internal static string UserDateOfBirthDefault {
            get {
                return ResourceManager.GetString("UserDateOfBirthDefault", resourceCulture);
            }
        }
        
        internal static string UserDateOfBirthRequired {
            get {
                return ResourceManager.GetString("UserDateOfBirthRequired", resourceCulture);
            }
        }
        
        internal static string UserDeleteProfileFail {
            get {
                return ResourceManager.GetString("UserDeleteProfileFail", resourceCulture);
            }
        }
        
        internal static string UserDeleteProfileSucceed {
            get {
                return ResourceManager.GetString("UserDeleteProfileSucceed", resourceCulture);
            }
        }
        
        internal static string UserEditInfo {
            get {
                return ResourceManager.GetString("UserEditInfo", resourceCulture);
            }
        }
        
        internal static string UserEmailDefault {
            get {
                return ResourceManager.GetString("UserEmailDefault", resourceCulture);
            }
        }
        
        internal static string UserEmailDefaultRequired {
            get {
                return ResourceManager.GetString("UserEmailDefaultRequired", resourceCulture);
            }
        }
        
        internal static string UserInfo {
            get {
                return ResourceManager.GetString("UserInfo", resourceCulture);
            }
        }
        
        internal static string UserLogoutProfileFail {
            get {
                return ResourceManager.GetString("UserLogoutProfileFail", resourceCulture);
            }
        }
        
        internal static string UserLogoutProfileSucceed {
            get {
                return ResourceManager.GetString("UserLogoutProfileSucceed", resourceCulture);
            }
        }
        
        internal static string UserNameDefault {
            get {
                return ResourceManager.GetString("UserNameDefault", resourceCulture);
            }
        }
        
        internal static string UserNameDefaultRequired {
            get {
                return ResourceManager.GetString("UserNameDefaultRequired", resourceCulture);
            }
        }
        
        internal static string UserNotDeleteAlert {
            get {
                return ResourceManager.GetString("UserNotDeleteAlert", resourceCulture);
            }
        }
        
        internal static string UserProfileBack {
            get {
                return ResourceManager.GetString("UserProfileBack", resourceCulture);
            }
        }
        
        internal static string UserProfileInfoEmail {
            get {
                return ResourceManager.GetString("UserProfileInfoEmail", resourceCulture);
            }
        }
        
        internal static string UserProfileInfoPass {
            get {
                return ResourceManager.GetString("UserProfileInfoPass", resourceCulture);
            }
        }
        
        internal static string UserProfileInfoPhone {
            get {
                return ResourceManager.GetString("UserProfileInfoPhone", resourceCulture);
            }
        }
        
        internal static string UserProfileInfoPhoneHint {
            get {
                return ResourceManager.GetString("UserProfileInfoPhoneHint", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerDelete {
            get {
                return ResourceManager.GetString("UserProfileManagerDelete", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerDeleteAlert {
            get {
                return ResourceManager.GetString("UserProfileManagerDeleteAlert", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerDeleteDetail {
            get {
                return ResourceManager.GetString("UserProfileManagerDeleteDetail", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerHintEmail {
            get {
                return ResourceManager.GetString("UserProfileManagerHintEmail", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerHintPass {
            get {
                return ResourceManager.GetString("UserProfileManagerHintPass", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerLogout {
            get {
                return ResourceManager.GetString("UserProfileManagerLogout", resourceCulture);
            }
        }
        
        internal static string UserProfileManagerLogoutAlert {
            get {
                return ResourceManager.GetString("UserProfileManagerLogoutAlert", resourceCulture);
            }
        }
        
        internal static string UserProfileTitle {
            get {
                return ResourceManager.GetString("UserProfileTitle", resourceCulture);
            }
        }
        
        internal static string UserPromotion {
            get {
                return ResourceManager.GetString("UserPromotion", resourceCulture);
            }
        }
        
        internal static string UserRefcodeDefault {
            get {
                return ResourceManager.GetString("UserRefcodeDefault", resourceCulture);
            }
        }
        
        internal static string UserRefcodeDefaultApp {
            get {
                return ResourceManager.GetString("UserRefcodeDefaultApp", resourceCulture);
            }
        }
        
        internal static string UserRefcodeDefaultOfOther {
            get {
                return ResourceManager.GetString("UserRefcodeDefaultOfOther", resourceCulture);
            }
        }

        internal static string UserRefcodeHint {
            get {
                return ResourceManager.GetString("UserRefcodeHint", resourceCulture);
            }
        }

        internal static string UserRefNameDefaultOfOther {
            get {
                return ResourceManager.GetString("UserRefNameDefaultOfOther", resourceCulture);
            }
        }

        internal static string UserRegisterAddressEmpty {
            get {
                return ResourceManager.GetString("UserRegisterAddressEmpty", resourceCulture);
            }
        }
        
        internal static string UserRegisterEmailEmpty {
            get {
                return ResourceManager.GetString("UserRegisterEmailEmpty", resourceCulture);
            }
        }
        
        internal static string UserRegisterFail {
            get {
                return ResourceManager.GetString("UserRegisterFail", resourceCulture);
            }
        }
        
        internal static string UserRegisterFinish {
            get {
                return ResourceManager.GetString("UserRegisterFinish", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageAddressChange {
            get {
                return ResourceManager.GetString("UserRegisterMessageAddressChange", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageAllow {
            get {
                return ResourceManager.GetString("UserRegisterMessageAllow", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageCountryChange {
            get {
                return ResourceManager.GetString("UserRegisterMessageCountryChange", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageEmailChange {
            get {
                return ResourceManager.GetString("UserRegisterMessageEmailChange", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageFive {
            get {
                return ResourceManager.GetString("UserRegisterMessageFive", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageFour {
            get {
                return ResourceManager.GetString("UserRegisterMessageFour", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageFullTime {
            get {
                return ResourceManager.GetString("UserRegisterMessageFullTime", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageNameChange {
            get {
                return ResourceManager.GetString("UserRegisterMessageNameChange", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageOne {
            get {
                return ResourceManager.GetString("UserRegisterMessageOne", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessagePhoneChange {
            get {
                return ResourceManager.GetString("UserRegisterMessagePhoneChange", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageResend {
            get {
                return ResourceManager.GetString("UserRegisterMessageResend", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageSevent {
            get {
                return ResourceManager.GetString("UserRegisterMessageSevent", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageSix {
            get {
                return ResourceManager.GetString("UserRegisterMessageSix", resourceCulture);
            }
        }

        internal static string UserRegisterMessageThree {
            get {
                return ResourceManager.GetString("UserRegisterMessageThree", resourceCulture);
            }
        }

        internal static string UserRegisterMessageThreeSub {
            get {
                return ResourceManager.GetString("UserRegisterMessageThreeSub", resourceCulture);
            }
        }
        
        internal static string UserRegisterMessageTwo {
            get {
                return ResourceManager.GetString("UserRegisterMessageTwo", resourceCulture);
            }
        }
        
        internal static string UserRegisterNameEmpty {
            get {
                return ResourceManager.GetString("UserRegisterNameEmpty", resourceCulture);
            }
        }
        
        internal static string UserRegisterNotExistPhone {
            get {
                return ResourceManager.GetString("UserRegisterNotExistPhone", resourceCulture);
            }
        }
        
        internal static string UserRegisterPhoneEmpty {
            get {
                return ResourceManager.GetString("UserRegisterPhoneEmpty", resourceCulture);
            }
        }
        
        internal static string UserRegisterPhoneOld {
            get {
                return ResourceManager.GetString("UserRegisterPhoneOld", resourceCulture);
            }
        }
        
        internal static string UserRegisterTitle {
            get {
                return ResourceManager.GetString("UserRegisterTitle", resourceCulture);
            }
        }
        
        internal static string UserSharePromotion1 {
            get {
                return ResourceManager.GetString("UserSharePromotion1", resourceCulture);
            }
        }
        
        internal static string UserSharePromotion2 {
            get {
                return ResourceManager.GetString("UserSharePromotion2", resourceCulture);
            }
        }
        
        internal static string UserSignInIntro {
            get {
                return ResourceManager.GetString("UserSignInIntro", resourceCulture);
            }
        }
        
        internal static string UserSignInIntroiOS {
            get {
                return ResourceManager.GetString("UserSignInIntroiOS", resourceCulture);
            }
        }
        
        internal static string UserSignInTitle {
            get {
                return ResourceManager.GetString("UserSignInTitle", resourceCulture);
            }
        }
        
        internal static string UserSignInTitleSupport {
            get {
                return ResourceManager.GetString("UserSignInTitleSupport", resourceCulture);
            }
        }
        
        internal static string UserSignUpWhenAcountExisted {
            get {
                return ResourceManager.GetString("UserSignUpWhenAcountExisted", resourceCulture);
            }
        }
        
        internal static string UserUpdateProfileFail {
            get {
                return ResourceManager.GetString("UserUpdateProfileFail", resourceCulture);
            }
        }
        
        internal static string UserUpdateProfileSucceed {
            get {
                return ResourceManager.GetString("UserUpdateProfileSucceed", resourceCulture);
            }
        }
        
        internal static string UserVerifyTitle {
            get {
                return ResourceManager.GetString("UserVerifyTitle", resourceCulture);
            }
        }
        
        internal static string UserVerifyTryBtn {
            get {
                return ResourceManager.GetString("UserVerifyTryBtn", resourceCulture);
            }
        }
        
        internal static string UserVerifyTryBtnTime {
            get {
                return ResourceManager.GetString("UserVerifyTryBtnTime", resourceCulture);
            }
        }
        
        internal static string UserVerifyTryOtpBtnTime {
            get {
                return ResourceManager.GetString("UserVerifyTryOtpBtnTime", resourceCulture);
            }
        }
    }
}
