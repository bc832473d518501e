namespace Shared.Core.Resources {
    internal partial class MultiLingualStrings {

        internal static string ConfirmOrderRecvGoodsMoneyInput {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvGoodsMoneyInput", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvGoodsNoteHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvGoodsNoteHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvGoodsTypeHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvGoodsTypeHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvPaymentMethod {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvPaymentMethod", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvPhoneHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvPhoneHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvServiceType {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvServiceType", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvTempMoney {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvTempMoney", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvTempMoneyFee {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvTempMoneyFee", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvTempMoneyFeeInput {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvTempMoneyFeeInput", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvTempMoneyHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvTempMoneyHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvTitle {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvTitle", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvTotalMoney {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvTotalMoney", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvWeightHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvWeightHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderTitle {
            get {
                return ResourceManager.GetString("ConfirmOrderTitle", resourceCulture);
            }
        }
        
        internal static string ConfirmPinLengthError {
            get {
                return ResourceManager.GetString("ConfirmPinLengthError", resourceCulture);
            }
        }
        
        internal static string ConfirmRegister {
            get {
                return ResourceManager.GetString("ConfirmRegister", resourceCulture);
            }
        }
        
        internal static string ConfirmSrcAddressLabel {
            get {
                return ResourceManager.GetString("ConfirmSrcAddressLabel", resourceCulture);
            }
        }
        
        internal static string ConnectedServerTimeOut {
            get {
                return ResourceManager.GetString("ConnectedServerTimeOut", resourceCulture);
            }
        }
        
        internal static string ContactValnefenHotlineTxt {
            get {
                return ResourceManager.GetString("ContactValnefenHotlineTxt", resourceCulture);
            }
        }
        
        internal static string ContactListReadRequest {
            get {
                return ResourceManager.GetString("ContactListReadRequest", resourceCulture);
            }
        }
        
        internal static string ContactSupport {
            get {
                return ResourceManager.GetString("ContactSupport", resourceCulture);
            }
        }
        
        internal static string ContentNotSupport {
            get {
                return ResourceManager.GetString("ContentNotSupport", resourceCulture);
            }
        }
        
        internal static string ContractCode {
            get {
                return ResourceManager.GetString("ContractCode", resourceCulture);
            }
        }
        
        internal static string CopiedContent {
            get {
                return ResourceManager.GetString("CopiedContent", resourceCulture);
            }
        }
        
        internal static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }
        
        internal static string CreateCardFail {
            get {
                return ResourceManager.GetString("CreateCardFail", resourceCulture);
            }
        }
        
        internal static string CreateCardSuccess {
            get {
                return ResourceManager.GetString("CreateCardSuccess", resourceCulture);
            }
        }
        
        internal static string CreateMemberCardTitle {
            get {
                return ResourceManager.GetString("CreateMemberCardTitle", resourceCulture);
            }
        }
        
        internal static string CreateTableDbError {
            get {
                return ResourceManager.GetString("CreateTableDbError", resourceCulture);
            }
        }
        
        internal static string CurrentPinCode {
            get {
                return ResourceManager.GetString("CurrentPinCode", resourceCulture);
            }
        }
        
        internal static string CustGetCardDetailFail {
            get {
                return ResourceManager.GetString("CustGetCardDetailFail", resourceCulture);
            }
        }
        
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        internal static string CustomerNewsEmpty {
            get {
                return ResourceManager.GetString("CustomerNewsEmpty", resourceCulture);
            }
        }
        
        internal static string CustomerPartner {
            get {
                return ResourceManager.GetString("CustomerPartner", resourceCulture);
            }
        }
        
        internal static string CustomerPay {
            get {
                return ResourceManager.GetString("CustomerPay", resourceCulture);
            }
        }
        
        internal static string DateDaysAgo {
            get {
                return ResourceManager.GetString("DateDaysAgo", resourceCulture);
            }
        }
        
        internal static string DateHoursAgo {
            get {
                return ResourceManager.GetString("DateHoursAgo", resourceCulture);
            }
        }
        
        internal static string DateMinutesAgo {
            get {
                return ResourceManager.GetString("DateMinutesAgo", resourceCulture);
            }
        }
        
        internal static string DateMonthsAgo {
            get {
                return ResourceManager.GetString("DateMonthsAgo", resourceCulture);
            }
        }
        
        internal static string DateOfBirthMustBeEarlier {
            get {
                return ResourceManager.GetString("DateOfBirthMustBeEarlier", resourceCulture);
            }
        }
        
        internal static string DateOfBirthRequired {
            get {
                return ResourceManager.GetString("DateOfBirthRequired", resourceCulture);
            }
        }
        
        internal static string DateYearsAgo {
            get {
                return ResourceManager.GetString("DateYearsAgo", resourceCulture);
            }
        }
        
        internal static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        internal static string DeleteHistoryPointFailt {
            get {
                return ResourceManager.GetString("DeleteHistoryPointFailt", resourceCulture);
            }
        }
        
        internal static string DeliveryButton {
            get {
                return ResourceManager.GetString("DeliveryButton", resourceCulture);
            }
        }
        
        internal static string DeliveryCheckPriceFail {
            get {
                return ResourceManager.GetString("DeliveryCheckPriceFail", resourceCulture);
            }
        }
        
        internal static string DeliveryFromAddressHolder {
            get {
                return ResourceManager.GetString("DeliveryFromAddressHolder", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentDebtMoney {
            get {
                return ResourceManager.GetString("DeliveryPaymentDebtMoney", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentFeePrice {
            get {
                return ResourceManager.GetString("DeliveryPaymentFeePrice", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentMethodClearCod {
            get {
                return ResourceManager.GetString("DeliveryPaymentMethodClearCod", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentMethodDefault {
            get {
                return ResourceManager.GetString("DeliveryPaymentMethodDefault", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentMethodNotCod {
            get {
                return ResourceManager.GetString("DeliveryPaymentMethodNotCod", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentPromotion {
            get {
                return ResourceManager.GetString("DeliveryPaymentPromotion", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentReceipt {
            get {
                return ResourceManager.GetString("DeliveryPaymentReceipt", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentReturnGoods {
            get {
                return ResourceManager.GetString("DeliveryPaymentReturnGoods", resourceCulture);
            }
        }
        
        internal static string DeliveryPaymentTitle {
            get {
                return ResourceManager.GetString("DeliveryPaymentTitle", resourceCulture);
            }
        }
        
        internal static string DeliverySyncFail {
            get {
                return ResourceManager.GetString("DeliverySyncFail", resourceCulture);
            }
        }
        
        internal static string DeliveryToAddressHolder {
            get {
                return ResourceManager.GetString("DeliveryToAddressHolder", resourceCulture);
            }
        }
        
        internal static string DeliveryValidFullName {
            get {
                return ResourceManager.GetString("DeliveryValidFullName", resourceCulture);
            }
        }
        
        internal static string DeliveryValidPhone {
            get {
                return ResourceManager.GetString("DeliveryValidPhone", resourceCulture);
            }
        }
        
        internal static string DeliveryValidWeight {
            get {
                return ResourceManager.GetString("DeliveryValidWeight", resourceCulture);
            }
        }
        
        internal static string DetailPromotionTitle {
            get {
                return ResourceManager.GetString("DetailPromotionTitle", resourceCulture);
            }
        }
        
        internal static string DeviceNotInternetConnection {
            get {
                return ResourceManager.GetString("DeviceNotInternetConnection", resourceCulture);
            }
        }
        
        internal static string DialogConfirmMeetcar {
            get {
                return ResourceManager.GetString("DialogConfirmMeetcar", resourceCulture);
            }
        }
        
        internal static string DialogConfirmMeetCarYes {
            get {
                return ResourceManager.GetString("DialogConfirmMeetCarYes", resourceCulture);
            }
        }
        
        internal static string DialogRateContent {
            get {
                return ResourceManager.GetString("DialogRateContent", resourceCulture);
            }
        }
        
        internal static string DialogRateContentEmpty {
            get {
                return ResourceManager.GetString("DialogRateContentEmpty", resourceCulture);
            }
        }
        
        internal static string DialogRateContentNote {
            get {
                return ResourceManager.GetString("DialogRateContentNote", resourceCulture);
            }
        }
        
        internal static string DialogRateContentNull {
            get {
                return ResourceManager.GetString("DialogRateContentNull", resourceCulture);
            }
        }
        
        internal static string DialogRateDriverName {
            get {
                return ResourceManager.GetString("DialogRateDriverName", resourceCulture);
            }
        }
        
        internal static string DialogRateListTitle {
            get {
                return ResourceManager.GetString("DialogRateListTitle", resourceCulture);
            }
        }
        
        internal static string DialogRateQuality {
            get {
                return ResourceManager.GetString("DialogRateQuality", resourceCulture);
            }
        }
        
        internal static string DialogRateSendFail {
            get {
                return ResourceManager.GetString("DialogRateSendFail", resourceCulture);
            }
        }
        
        internal static string DialogRateSendSuccess {
            get {
                return ResourceManager.GetString("DialogRateSendSuccess", resourceCulture);
            }
        }
        
        internal static string DialogRateSentBtn {
            get {
                return ResourceManager.GetString("DialogRateSentBtn", resourceCulture);
            }
        }
        
        internal static string DialogRateTitle {
            get {
                return ResourceManager.GetString("DialogRateTitle", resourceCulture);
            }
        }
        
        internal static string DialogRateWattingTitle {
            get {
                return ResourceManager.GetString("DialogRateWattingTitle", resourceCulture);
            }
        }
        
        internal static string DialogTitle {
            get {
                return ResourceManager.GetString("DialogTitle", resourceCulture);
            }
        }
        
        internal static string DialogWaitingTitle {
            get {
                return ResourceManager.GetString("DialogWaitingTitle", resourceCulture);
            }
        }
        
        internal static string DiscountDisable {
            get {
                return ResourceManager.GetString("DiscountDisable", resourceCulture);
            }
        }
        
        internal static string DiscountEmptyCodes {
            get {
                return ResourceManager.GetString("DiscountEmptyCodes", resourceCulture);
            }
        }
        
        internal static string DiscountEmptyNews {
            get {
                return ResourceManager.GetString("DiscountEmptyNews", resourceCulture);
            }
        }
        
        internal static string DiscountEnable {
            get {
                return ResourceManager.GetString("DiscountEnable", resourceCulture);
            }
        }
        
        internal static string DiscountFirstInstall {
            get {
                return ResourceManager.GetString("DiscountFirstInstall", resourceCulture);
            }
        }
        
        internal static string DiscountMoney {
            get {
                return ResourceManager.GetString("DiscountMoney", resourceCulture);
            }
        }
        
        internal static string DiscountRemainTime {
            get {
                return ResourceManager.GetString("DiscountRemainTime", resourceCulture);
            }
        }
        
        internal static string DiscountRequireCode {
            get {
                return ResourceManager.GetString("DiscountRequireCode", resourceCulture);
            }
        }
        
        internal static string DiscountWarnOnce {
            get {
                return ResourceManager.GetString("DiscountWarnOnce", resourceCulture);
            }
        }
        
        internal static string Distance {
            get {
                return ResourceManager.GetString("Distance", resourceCulture);
            }
        }
        
        internal static string DistanceAb {
            get {
                return ResourceManager.GetString("DistanceAb", resourceCulture);
            }
        }
        
        internal static string DistanceEstimate {
            get {
                return ResourceManager.GetString("DistanceEstimate", resourceCulture);
            }
        }
        
        internal static string DistanceTitle {
            get {
                return ResourceManager.GetString("DistanceTitle", resourceCulture);
            }
        }
        
        internal static string DoYouWant {
            get {
                return ResourceManager.GetString("DoYouWant", resourceCulture);
            }
        }
        
        internal static string DoYouWantToQuickBook {
            get {
                return ResourceManager.GetString("DoYouWantToQuickBook", resourceCulture);
            }
        }
        
        internal static string Driver {
            get {
                return ResourceManager.GetString("Driver", resourceCulture);
            }
        }
        
        internal static string DriverCancelBooking {
            get {
                return ResourceManager.GetString("DriverCancelBooking", resourceCulture);
            }
        }
        
        internal static string DriverCancelOrderFormatStr {
            get {
                return ResourceManager.GetString("DriverCancelOrderFormatStr", resourceCulture);
            }
        }
        
        internal static string DriverDelivering {
            get {
                return ResourceManager.GetString("DriverDelivering", resourceCulture);
            }
        }
        
        internal static string DriverInElectronicContact {
            get {
                return ResourceManager.GetString("DriverInElectronicContact", resourceCulture);
            }
        }
        
        internal static string DriverInfoBookSchedule {
            get {
                return ResourceManager.GetString("DriverInfoBookSchedule", resourceCulture);
            }
        }
        
        internal static string DriverInfoBookScheduleNotExist {
            get {
                return ResourceManager.GetString("DriverInfoBookScheduleNotExist", resourceCulture);
            }
        }
        
        internal static string DriverInfoCarColor {
            get {
                return ResourceManager.GetString("DriverInfoCarColor", resourceCulture);
            }
        }
        
        internal static string DriverInfoCarNo {
            get {
                return ResourceManager.GetString("DriverInfoCarNo", resourceCulture);
            }
        }
        
        internal static string DriverInfoContact {
            get {
                return ResourceManager.GetString("DriverInfoContact", resourceCulture);
            }
        }
        
        internal static string DriverInfoDate {
            get {
                return ResourceManager.GetString("DriverInfoDate", resourceCulture);
            }
        }
        
        internal static string DriverInfoEstimateTime {
            get {
                return ResourceManager.GetString("DriverInfoEstimateTime", resourceCulture);
            }
        }
        
        internal static string DriverInfoNome {
            get {
                return ResourceManager.GetString("DriverInfoNome", resourceCulture);
            }
        }
        
        internal static string DriverInfoPlate {
            get {
                return ResourceManager.GetString("DriverInfoPlate", resourceCulture);
            }
        }
        
        internal static string DriverInformation {
            get {
                return ResourceManager.GetString("DriverInformation", resourceCulture);
            }
        }
        
        internal static string DriverInfoTotalAmountMoney {
            get {
                return ResourceManager.GetString("DriverInfoTotalAmountMoney", resourceCulture);
            }
        }
        
        internal static string DriverPaymentCard {
            get {
                return ResourceManager.GetString("DriverPaymentCard", resourceCulture);
            }
        }
        
        internal static string DriverRatingAlert {
            get {
                return ResourceManager.GetString("DriverRatingAlert", resourceCulture);
            }
        }
        
        internal static string DriverReceivedOrder {
            get {
                return ResourceManager.GetString("DriverReceivedOrder", resourceCulture);
            }
        }
        
        internal static string DriverReceiving {
            get {
                return ResourceManager.GetString("DriverReceiving", resourceCulture);
            }
        }
        
        internal static string DueDate {
            get {
                return ResourceManager.GetString("DueDate", resourceCulture);
            }
        }
        
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        internal static string EditOrderFail {
            get {
                return ResourceManager.GetString("EditOrderFail", resourceCulture);
            }
        }
        
        internal static string EditOrderSuccess {
            get {
                return ResourceManager.GetString("EditOrderSuccess", resourceCulture);
            }
        }
        
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        internal static string EmergencyAssistance {
            get {
                return ResourceManager.GetString("EmergencyAssistance", resourceCulture);
            }
        }
        
        internal static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        internal static string EnterCardOtpCode {
            get {
                return ResourceManager.GetString("EnterCardOtpCode", resourceCulture);
            }
        }
        
        internal static string EnterLocationAlert {
            get {
                return ResourceManager.GetString("EnterLocationAlert", resourceCulture);
            }
        }
        
        internal static string EnterLocationName {
            get {
                return ResourceManager.GetString("EnterLocationName", resourceCulture);
            }
        }
        
        internal static string EntryReasonCancel {
            get {
                return ResourceManager.GetString("EntryReasonCancel", resourceCulture);
            }
        }
        
        internal static string EntryReasonCancelEmpty {
            get {
                return ResourceManager.GetString("EntryReasonCancelEmpty", resourceCulture);
            }
        }
        
        internal static string EntryReasonCancelOrder {
            get {
                return ResourceManager.GetString("EntryReasonCancelOrder", resourceCulture);
            }
        }
        
        internal static string ErrorAlert {
            get {
                return ResourceManager.GetString("ErrorAlert", resourceCulture);
            }
        }
        
        internal static string ErrorAlertSms {
            get {
                return ResourceManager.GetString("ErrorAlertSms", resourceCulture);
            }
        }
        
        internal static string ErrorCodeApiNotFound404 {
            get {
                return ResourceManager.GetString("ErrorCodeApiNotFound404", resourceCulture);
            }
        }
        
        internal static string ErrorCodeConnectionRefused {
            get {
                return ResourceManager.GetString("ErrorCodeConnectionRefused", resourceCulture);
            }
        }
        
        internal static string ErrorCodeException {
            get {
                return ResourceManager.GetString("ErrorCodeException", resourceCulture);
            }
        }
        
        internal static string ErrorCodeExpiredToken {
            get {
                return ResourceManager.GetString("ErrorCodeExpiredToken", resourceCulture);
            }
        }
        
        internal static string ErrorCodeInvalidData {
            get {
                return ResourceManager.GetString("ErrorCodeInvalidData", resourceCulture);
            }
        }
        
        internal static string ErrorCodeNoResult {
            get {
                return ResourceManager.GetString("ErrorCodeNoResult", resourceCulture);
            }
        }
        
        internal static string ErrorCodeNullableResult {
            get {
                return ResourceManager.GetString("ErrorCodeNullableResult", resourceCulture);
            }
        }
        
        internal static string ErrorCodeTimeOut {
            get {
                return ResourceManager.GetString("ErrorCodeTimeOut", resourceCulture);
            }
        }
        
        internal static string ErrorCodeUpdateSystem {
            get {
                return ResourceManager.GetString("ErrorCodeUpdateSystem", resourceCulture);
            }
        }
        
        internal static string ErrorSameRoute {
            get {
                return ResourceManager.GetString("ErrorSameRoute", resourceCulture);
            }
        }
        
        internal static string ErrorSameRoute2 {
            get {
                return ResourceManager.GetString("ErrorSameRoute2", resourceCulture);
            }
        }
        
        internal static string ErrorViewDescription {
            get {
                return ResourceManager.GetString("ErrorViewDescription", resourceCulture);
            }
        }
        
        internal static string ErrorViewRetryBtn {
            get {
                return ResourceManager.GetString("ErrorViewRetryBtn", resourceCulture);
            }
        }
        
        internal static string EstimateAlertByGarlaRen {
            get {
                return ResourceManager.GetString("EstimateAlertByGarlaRen", resourceCulture);
            }
        }
        
        internal static string EstimatedDeliveryTime {
            get {
                return ResourceManager.GetString("EstimatedDeliveryTime", resourceCulture);
            }
        }
        
        internal static string EstimatedTotalAmountMoney {
            get {
                return ResourceManager.GetString("EstimatedTotalAmountMoney", resourceCulture);
            }
        }
        
        internal static string EstimateReceivedTime {
            get {
                return ResourceManager.GetString("EstimateReceivedTime", resourceCulture);
            }
        }
        
        internal static string EstimateTimeAlert {
            get {
                return ResourceManager.GetString("EstimateTimeAlert", resourceCulture);
            }
        }
        
        internal static string EstimateTimeTitle {
            get {
                return ResourceManager.GetString("EstimateTimeTitle", resourceCulture);
            }
        }
        
        internal static string ExchangePoint {
            get {
                return ResourceManager.GetString("ExchangePoint", resourceCulture);
            }
        }
        
        internal static string ExchangePointError {
            get {
                return ResourceManager.GetString("ExchangePointError", resourceCulture);
            }
        }
        
        internal static string ExchangePointHelp {
            get {
                return ResourceManager.GetString("ExchangePointHelp", resourceCulture);
            }
        }
        
        internal static string ExchangePointHistory {
            get {
                return ResourceManager.GetString("ExchangePointHistory", resourceCulture);
            }
        }
        
        internal static string ExchangePointMinError {
            get {
                return ResourceManager.GetString("ExchangePointMinError", resourceCulture);
            }
        }
        
        internal static string ExchangePointSelect {
            get {
                return ResourceManager.GetString("ExchangePointSelect", resourceCulture);
            }
        }
        
        internal static string ExchangePointSuccess {
            get {
                return ResourceManager.GetString("ExchangePointSuccess", resourceCulture);
            }
        }
        
        internal static string ExchangePointTitle {
            get {
                return ResourceManager.GetString("ExchangePointTitle", resourceCulture);
            }
        }
        
        internal static string ExchangePointToMoneyTitle {
            get {
                return ResourceManager.GetString("ExchangePointToMoneyTitle", resourceCulture);
            }
        }
        
        internal static string ExitAppAlert {
            get {
                return ResourceManager.GetString("ExitAppAlert", resourceCulture);
            }
        }
        
        internal static string ExitAppConfirm {
            get {
                return ResourceManager.GetString("ExitAppConfirm", resourceCulture);
            }
        }
        
        internal static string ExpireCardType {
            get {
                return ResourceManager.GetString("ExpireCardType", resourceCulture);
            }
        }
        
        internal static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        internal static string ExpireDate {
            get {
                return ResourceManager.GetString("ExpireDate", resourceCulture);
            }
        }
        
        internal static string ExpireDateStr {
            get {
                return ResourceManager.GetString("ExpireDateStr", resourceCulture);
            }
        }
        
        internal static string ExpiredDate {
            get {
                return ResourceManager.GetString("ExpiredDate", resourceCulture);
            }
        }
        
        internal static string ExpirePromotion {
            get {
                return ResourceManager.GetString("ExpirePromotion", resourceCulture);
            }
        }
        
        internal static string ExpirePromotionTitle {
            get {
                return ResourceManager.GetString("ExpirePromotionTitle", resourceCulture);
            }
        }
        
        internal static string ExtraBookingDetail {
            get {
                return ResourceManager.GetString("ExtraBookingDetail", resourceCulture);
            }
        }
        
        internal static string FareExtendLabel {
            get {
                return ResourceManager.GetString("FareExtendLabel", resourceCulture);
            }
        }
        
        internal static string FarePayLabel {
            get {
                return ResourceManager.GetString("FarePayLabel", resourceCulture);
            }
        }
        
        internal static string FareSaleLabel {
            get {
                return ResourceManager.GetString("FareSaleLabel", resourceCulture);
            }
        }
        
        internal static string FareTitle {
            get {
                return ResourceManager.GetString("FareTitle", resourceCulture);
            }
        }
        
        internal static string FareTotalLabel {
            get {
                return ResourceManager.GetString("FareTotalLabel", resourceCulture);
            }
        }
        
        internal static string FareWaitLabel {
            get {
                return ResourceManager.GetString("FareWaitLabel", resourceCulture);
            }
        }
        
        internal static string FavoriteLocationDashboard {
            get {
                return ResourceManager.GetString("FavoriteLocationDashboard", resourceCulture);
            }
        }
        
        internal static string FavouriteAddress {
            get {
                return ResourceManager.GetString("FavouriteAddress", resourceCulture);
            }
        }
        
        internal static string FeatureIsBeingDeveloped {
            get {
                return ResourceManager.GetString("FeatureIsBeingDeveloped", resourceCulture);
            }
        }
        
        internal static string FeatureIsUnderDevelopment {
            get {
                return ResourceManager.GetString("FeatureIsUnderDevelopment", resourceCulture);
            }
        }
        
        internal static string FeedbackContentHint {
            get {
                return ResourceManager.GetString("FeedbackContentHint", resourceCulture);
            }
        }
        
        internal static string FeedbackContentTitleHint {
            get {
                return ResourceManager.GetString("FeedbackContentTitleHint", resourceCulture);
            }
        }
        
        internal static string FeedbackCreateUser {
            get {
                return ResourceManager.GetString("FeedbackCreateUser", resourceCulture);
            }
        }
        
        internal static string FeedbackFail {
            get {
                return ResourceManager.GetString("FeedbackFail", resourceCulture);
            }
        }
        
        internal static string FeedbackHotlineAlert {
            get {
                return ResourceManager.GetString("FeedbackHotlineAlert", resourceCulture);
            }
        }
        
        internal static string FeedbackHotlineAlertB {
            get {
                return ResourceManager.GetString("FeedbackHotlineAlertB", resourceCulture);
            }
        }
        
        internal static string FeedbackHotlineAlertC {
            get {
                return ResourceManager.GetString("FeedbackHotlineAlertC", resourceCulture);
            }
        }
        
        internal static string FeedbackHotLineAlertD {
            get {
                return ResourceManager.GetString("FeedbackHotLineAlertD", resourceCulture);
            }
        }
        
        internal static string FeedbackRequiredField {
            get {
                return ResourceManager.GetString("FeedbackRequiredField", resourceCulture);
            }
        }
        
        internal static string FeedbackSent {
            get {
                return ResourceManager.GetString("FeedbackSent", resourceCulture);
            }
        }
        
        internal static string FeedbackSentFinish {
            get {
                return ResourceManager.GetString("FeedbackSentFinish", resourceCulture);
            }
        }
        
        internal static string FeedbackSentNotFinish {
            get {
                return ResourceManager.GetString("FeedbackSentNotFinish", resourceCulture);
            }
        }
        
        internal static string FeedbackTitle {
            get {
                return ResourceManager.GetString("FeedbackTitle", resourceCulture);
            }
        }
        
        internal static string FeedbackTypeSelectName {
            get {
                return ResourceManager.GetString("FeedbackTypeSelectName", resourceCulture);
            }
        }
        
        internal static string Female {
            get {
                return ResourceManager.GetString("Female", resourceCulture);
            }
        }
        
        internal static string FilterByDate {
            get {
                return ResourceManager.GetString("FilterByDate", resourceCulture);
            }
        }
        
        internal static string FilterList {
            get {
                return ResourceManager.GetString("FilterList", resourceCulture);
            }
        }
        
        internal static string Fine {
            get {
                return ResourceManager.GetString("Fine", resourceCulture);
            }
        }
        
        internal static string FinishedTrip {
            get {
                return ResourceManager.GetString("FinishedTrip", resourceCulture);
            }
        }
        
        internal static string FirstDestinationIsTheSameAsStartPoint {
            get {
                return ResourceManager.GetString("FirstDestinationIsTheSameAsStartPoint", resourceCulture);
            }
        }
        
        internal static string FixedCarTitle {
            get {
                return ResourceManager.GetString("FixedCarTitle", resourceCulture);
            }
        }
        
        internal static string FixedRouteTitle {
            get {
                return ResourceManager.GetString("FixedRouteTitle", resourceCulture);
            }
        }
        
        internal static string FixedTruckTitle {
            get {
                return ResourceManager.GetString("FixedTruckTitle", resourceCulture);
            }
        }
        
        internal static string FixedTructTitleDisplay {
            get {
                return ResourceManager.GetString("FixedTructTitleDisplay", resourceCulture);
            }
        }
        
        internal static string FlashLight {
            get {
                return ResourceManager.GetString("FlashLight", resourceCulture);
            }
        }
        
        internal static string FollowTheJourney {
            get {
                return ResourceManager.GetString("FollowTheJourney", resourceCulture);
            }
        }
        
        internal static string FooterNotSupportAre {
            get {
                return ResourceManager.GetString("FooterNotSupportAre", resourceCulture);
            }
        }
        
        internal static string FooterNotSupportAreAddress {
            get {
                return ResourceManager.GetString("FooterNotSupportAreAddress", resourceCulture);
            }
        }
        
        internal static string FooterNotSupportConfirm {
            get {
                return ResourceManager.GetString("FooterNotSupportConfirm", resourceCulture);
            }
        }
        
        internal static string ForDeveloperTitle {
            get {
                return ResourceManager.GetString("ForDeveloperTitle", resourceCulture);
            }
        }
        
        internal static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        internal static string FriendlyApp {
            get {
                return ResourceManager.GetString("FriendlyApp", resourceCulture);
            }
        }
        
        internal static string FromAddressTitle {
            get {
                return ResourceManager.GetString("FromAddressTitle", resourceCulture);
            }
        }
        
        internal static string FromDate {
            get {
                return ResourceManager.GetString("FromDate", resourceCulture);
            }
        }
        
        internal static string GainPoint {
            get {
                return ResourceManager.GetString("GainPoint", resourceCulture);
            }
        }
        
        internal static string Gender {
            get {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }
        
        internal static string GetBookForOtherError {
            get {
                return ResourceManager.GetString("GetBookForOtherError", resourceCulture);
            }
        }
        
        internal static string GetNewLocation {
            get {
                return ResourceManager.GetString("GetNewLocation", resourceCulture);
            }
        }
        
        internal static string GetOtpFail {
            get {
                return ResourceManager.GetString("GetOtpFail", resourceCulture);
            }
        }
        
        internal static string GiftLimit {
            get {
                return ResourceManager.GetString("GiftLimit", resourceCulture);
            }
        }
        
        internal static string GiftMoney {
            get {
                return ResourceManager.GetString("GiftMoney", resourceCulture);
            }
        }
        
        internal static string GiftMoneyConfirmNotify {
            get {
                return ResourceManager.GetString("GiftMoneyConfirmNotify", resourceCulture);
            }
        }
        
        internal static string GiftMoneyFailed {
            get {
                return ResourceManager.GetString("GiftMoneyFailed", resourceCulture);
            }
        }
        
        internal static string GiftMoneySucceeded {
            get {
                return ResourceManager.GetString("GiftMoneySucceeded", resourceCulture);
            }
        }
        
        internal static string Gold {
            get {
                return ResourceManager.GetString("Gold", resourceCulture);
            }
        }
        
        internal static string GoldMember {
            get {
                return ResourceManager.GetString("GoldMember", resourceCulture);
            }
        }
        
        internal static string Good {
            get {
                return ResourceManager.GetString("Good", resourceCulture);
            }
        }
    }
}
