namespace Shared.Core.Resources {
    internal partial class MultiLingualStrings {
        
        internal static string OrderWaitDriverDetainBtn {
            get {
                return ResourceManager.GetString("OrderWaitDriverDetainBtn", resourceCulture);
            }
        }
        
        internal static string OrderWeight {
            get {
                return ResourceManager.GetString("OrderWeight", resourceCulture);
            }
        }
        
        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        internal static string OtherBookCarNotFare {
            get {
                return ResourceManager.GetString("OtherBookCarNotFare", resourceCulture);
            }
        }
        
        internal static string OtherGender {
            get {
                return ResourceManager.GetString("OtherGender", resourceCulture);
            }
        }
        
        internal static string OtherIssue {
            get {
                return ResourceManager.GetString("OtherIssue", resourceCulture);
            }
        }
        
        internal static string OTPCode {
            get {
                return ResourceManager.GetString("OTPCode", resourceCulture);
            }
        }
        
        internal static string OtpCodeIncorrect {
            get {
                return ResourceManager.GetString("OtpCodeIncorrect", resourceCulture);
            }
        }
        
        internal static string OutOfWorkingTime {
            get {
                return ResourceManager.GetString("OutOfWorkingTime", resourceCulture);
            }
        }
        
        internal static string PassengerBillVat {
            get {
                return ResourceManager.GetString("PassengerBillVat", resourceCulture);
            }
        }
        
        internal static string PassengerElectronicContact {
            get {
                return ResourceManager.GetString("PassengerElectronicContact", resourceCulture);
            }
        }
        
        internal static string PassengerNameInput {
            get {
                return ResourceManager.GetString("PassengerNameInput", resourceCulture);
            }
        }
        
        internal static string PassengerPhoneNumber {
            get {
                return ResourceManager.GetString("PassengerPhoneNumber", resourceCulture);
            }
        }
        
        internal static string PassengerPhoneNumberInput {
            get {
                return ResourceManager.GetString("PassengerPhoneNumberInput", resourceCulture);
            }
        }
        
        internal static string PassHint {
            get {
                return ResourceManager.GetString("PassHint", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PayAccordingTo {
            get {
                return ResourceManager.GetString("PayAccordingTo", resourceCulture);
            }
        }
        
        internal static string PayAccordingToApp {
            get {
                return ResourceManager.GetString("PayAccordingToApp", resourceCulture);
            }
        }
        
        internal static string Payment {
            get {
                return ResourceManager.GetString("Payment", resourceCulture);
            }
        }
        
        internal static string PaymentAdditionalFee {
            get {
                return ResourceManager.GetString("PaymentAdditionalFee", resourceCulture);
            }
        }
        
        internal static string PaymentByAppKh {
            get {
                return ResourceManager.GetString("PaymentByAppKh", resourceCulture);
            }
        }
        
        internal static string PaymentDashboard {
            get {
                return ResourceManager.GetString("PaymentDashboard", resourceCulture);
            }
        }
        
        internal static string PaymentDistance {
            get {
                return ResourceManager.GetString("PaymentDistance", resourceCulture);
            }
        }
        
        internal static string PaymentHistoryExchangePoint {
            get {
                return ResourceManager.GetString("PaymentHistoryExchangePoint", resourceCulture);
            }
        }
        
        internal static string PaymentHistoryPayment {
            get {
                return ResourceManager.GetString("PaymentHistoryPayment", resourceCulture);
            }
        }
        
        internal static string PaymentHistoryRechargeWallet {
            get {
                return ResourceManager.GetString("PaymentHistoryRechargeWallet", resourceCulture);
            }
        }
        
        internal static string PaymentInternalCard {
            get {
                return ResourceManager.GetString("PaymentInternalCard", resourceCulture);
            }
        }
        
        internal static string PaymentInternalCardPayFail {
            get {
                return ResourceManager.GetString("PaymentInternalCardPayFail", resourceCulture);
            }
        }
        
        internal static string PaymentInternalCardPaySuccess {
            get {
                return ResourceManager.GetString("PaymentInternalCardPaySuccess", resourceCulture);
            }
        }
        
        internal static string PaymentManagement {
            get {
                return ResourceManager.GetString("PaymentManagement", resourceCulture);
            }
        }
        
        internal static string PaymentMethod {
            get {
                return ResourceManager.GetString("PaymentMethod", resourceCulture);
            }
        }
        
        internal static string PaymentPay {
            get {
                return ResourceManager.GetString("PaymentPay", resourceCulture);
            }
        }
        
        internal static string PaymentPinInfo {
            get {
                return ResourceManager.GetString("PaymentPinInfo", resourceCulture);
            }
        }
        
        internal static string PaymentPrice {
            get {
                return ResourceManager.GetString("PaymentPrice", resourceCulture);
            }
        }
        
        internal static string PaymentPromotion {
            get {
                return ResourceManager.GetString("PaymentPromotion", resourceCulture);
            }
        }
        
        internal static string PaymentResolveBy {
            get {
                return ResourceManager.GetString("PaymentResolveBy", resourceCulture);
            }
        }
        
        internal static string PayWithCardLabel {
            get {
                return ResourceManager.GetString("PayWithCardLabel", resourceCulture);
            }
        }
        
        internal static string PayWithCardNotAvailable {
            get {
                return ResourceManager.GetString("PayWithCardNotAvailable", resourceCulture);
            }
        }
        
        internal static string Percent {
            get {
                return ResourceManager.GetString("Percent", resourceCulture);
            }
        }
        
        internal static string Perfect {
            get {
                return ResourceManager.GetString("Perfect", resourceCulture);
            }
        }
        
        internal static string PermissionCameraDesc {
            get {
                return ResourceManager.GetString("PermissionCameraDesc", resourceCulture);
            }
        }
        
        internal static string PermissionCameraDisableDesc {
            get {
                return ResourceManager.GetString("PermissionCameraDisableDesc", resourceCulture);
            }
        }
        
        internal static string PermissionCancelBtn {
            get {
                return ResourceManager.GetString("PermissionCancelBtn", resourceCulture);
            }
        }
        
        internal static string PermissionDataWarning {
            get {
                return ResourceManager.GetString("PermissionDataWarning", resourceCulture);
            }
        }
        
        internal static string PermissionEnterLocationTitle {
            get {
                return ResourceManager.GetString("PermissionEnterLocationTitle", resourceCulture);
            }
        }
        
        internal static string PermissionSettings {
            get {
                return ResourceManager.GetString("PermissionSettings", resourceCulture);
            }
        }
        
        internal static string PermissionSettingsAlert {
            get {
                return ResourceManager.GetString("PermissionSettingsAlert", resourceCulture);
            }
        }
        
        internal static string PermissionSettingTitle {
            get {
                return ResourceManager.GetString("PermissionSettingTitle", resourceCulture);
            }
        }
        
        internal static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        internal static string PickingYouUp {
            get {
                return ResourceManager.GetString("PickingYouUp", resourceCulture);
            }
        }
        
        internal static string PickupAt {
            get {
                return ResourceManager.GetString("PickupAt", resourceCulture);
            }
        }
        
        internal static string PickupPoint {
            get {
                return ResourceManager.GetString("PickupPoint", resourceCulture);
            }
        }
        
        internal static string PinCode {
            get {
                return ResourceManager.GetString("PinCode", resourceCulture);
            }
        }
        
        internal static string PinCode2 {
            get {
                return ResourceManager.GetString("PinCode2", resourceCulture);
            }
        }
        
        internal static string PinDoesNotMatch {
            get {
                return ResourceManager.GetString("PinDoesNotMatch", resourceCulture);
            }
        }
        
        internal static string PinLengthError {
            get {
                return ResourceManager.GetString("PinLengthError", resourceCulture);
            }
        }
        
        internal static string PinPoint {
            get {
                return ResourceManager.GetString("PinPoint", resourceCulture);
            }
        }
        
        internal static string PlacePriorityTitle {
            get {
                return ResourceManager.GetString("PlacePriorityTitle", resourceCulture);
            }
        }
        
        internal static string Platinum {
            get {
                return ResourceManager.GetString("Platinum", resourceCulture);
            }
        }
        
        internal static string PleaseEnter8Numbers {
            get {
                return ResourceManager.GetString("PleaseEnter8Numbers", resourceCulture);
            }
        }
        
        internal static string PleaseEnterAddress {
            get {
                return ResourceManager.GetString("PleaseEnterAddress", resourceCulture);
            }
        }
        
        internal static string PleaseEnterLocationName {
            get {
                return ResourceManager.GetString("PleaseEnterLocationName", resourceCulture);
            }
        }
        
        internal static string PleaseEnterMoneyAmount {
            get {
                return ResourceManager.GetString("PleaseEnterMoneyAmount", resourceCulture);
            }
        }
        
        internal static string PleaseEnterReceiverPhoneNumber {
            get {
                return ResourceManager.GetString("PleaseEnterReceiverPhoneNumber", resourceCulture);
            }
        }
        
        internal static string PleaseSelectPickupPoint {
            get {
                return ResourceManager.GetString("PleaseSelectPickupPoint", resourceCulture);
            }
        }
        
        internal static string PleaseSpecifyReason {
            get {
                return ResourceManager.GetString("PleaseSpecifyReason", resourceCulture);
            }
        }
        
        internal static string PleaseSpecifyReason2 {
            get {
                return ResourceManager.GetString("PleaseSpecifyReason2", resourceCulture);
            }
        }
        
        internal static string PointNumber {
            get {
                return ResourceManager.GetString("PointNumber", resourceCulture);
            }
        }
        
        internal static string PointToMoneyTitle {
            get {
                return ResourceManager.GetString("PointToMoneyTitle", resourceCulture);
            }
        }
        
        internal static string PopupNewDetail {
            get {
                return ResourceManager.GetString("PopupNewDetail", resourceCulture);
            }
        }
        
        internal static string PostageTitle {
            get {
                return ResourceManager.GetString("PostageTitle", resourceCulture);
            }
        }
        
        internal static string PostpaidCard {
            get {
                return ResourceManager.GetString("PostpaidCard", resourceCulture);
            }
        }
        
        internal static string PostpaidCardMaxMoney {
            get {
                return ResourceManager.GetString("PostpaidCardMaxMoney", resourceCulture);
            }
        }
        
        internal static string PostpaidCardMaxMoneyTitle {
            get {
                return ResourceManager.GetString("PostpaidCardMaxMoneyTitle", resourceCulture);
            }
        }
        
        internal static string PostpaidCardUnLimit {
            get {
                return ResourceManager.GetString("PostpaidCardUnLimit", resourceCulture);
            }
        }
        
        internal static string PrefsThemeKey {
            get {
                return ResourceManager.GetString("PrefsThemeKey", resourceCulture);
            }
        }
        
        internal static string PrepaidCard {
            get {
                return ResourceManager.GetString("PrepaidCard", resourceCulture);
            }
        }
        
        internal static string PriceDetailTitle {
            get {
                return ResourceManager.GetString("PriceDetailTitle", resourceCulture);
            }
        }
        
        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        internal static string ProfileAddressFavoriteTitle {
            get {
                return ResourceManager.GetString("ProfileAddressFavoriteTitle", resourceCulture);
            }
        }
        
        internal static string ProfileAddressHistoryTitle {
            get {
                return ResourceManager.GetString("ProfileAddressHistoryTitle", resourceCulture);
            }
        }
        
        internal static string ProfileDriverBlockedBtn {
            get {
                return ResourceManager.GetString("ProfileDriverBlockedBtn", resourceCulture);
            }
        }
        
        internal static string PromoteCampaignTitle {
            get {
                return ResourceManager.GetString("PromoteCampaignTitle", resourceCulture);
            }
        }
        
        internal static string PromoteTab {
            get {
                return ResourceManager.GetString("PromoteTab", resourceCulture);
            }
        }
        
        internal static string Promotion1Dashboard {
            get {
                return ResourceManager.GetString("Promotion1Dashboard", resourceCulture);
            }
        }
        
        internal static string PromotionAccount {
            get {
                return ResourceManager.GetString("PromotionAccount", resourceCulture);
            }
        }
        
        internal static string PromotionAccount2 {
            get {
                return ResourceManager.GetString("PromotionAccount2", resourceCulture);
            }
        }
        
        internal static string PromotionalAccountBalance {
            get {
                return ResourceManager.GetString("PromotionalAccountBalance", resourceCulture);
            }
        }
        
        internal static string PromotionBalanceRemainTime {
            get {
                return ResourceManager.GetString("PromotionBalanceRemainTime", resourceCulture);
            }
        }
        
        internal static string PromotionCode {
            get {
                return ResourceManager.GetString("PromotionCode", resourceCulture);
            }
        }
        
        internal static string PromotionCodeApplyTrip {
            get {
                return ResourceManager.GetString("PromotionCodeApplyTrip", resourceCulture);
            }
        }
        
        internal static string PromotionCodeExpireDate {
            get {
                return ResourceManager.GetString("PromotionCodeExpireDate", resourceCulture);
            }
        }
        
        internal static string PromotionCodeNotApplyTrip {
            get {
                return ResourceManager.GetString("PromotionCodeNotApplyTrip", resourceCulture);
            }
        }
        
        internal static string PromotionCodeRemainTime {
            get {
                return ResourceManager.GetString("PromotionCodeRemainTime", resourceCulture);
            }
        }
        
        internal static string PromotionCodeSaleItemMoney {
            get {
                return ResourceManager.GetString("PromotionCodeSaleItemMoney", resourceCulture);
            }
        }
        
        internal static string PromotionCodeTitle {
            get {
                return ResourceManager.GetString("PromotionCodeTitle", resourceCulture);
            }
        }
        
        internal static string PromotionDashboard {
            get {
                return ResourceManager.GetString("PromotionDashboard", resourceCulture);
            }
        }
        
        internal static string PromotionExpire {
            get {
                return ResourceManager.GetString("PromotionExpire", resourceCulture);
            }
        }
        
        internal static string PromotionFailAlert {
            get {
                return ResourceManager.GetString("PromotionFailAlert", resourceCulture);
            }
        }
        
        internal static string PromotionFailCheck {
            get {
                return ResourceManager.GetString("PromotionFailCheck", resourceCulture);
            }
        }
        
        internal static string PromotionFailTimeAlert {
            get {
                return ResourceManager.GetString("PromotionFailTimeAlert", resourceCulture);
            }
        }
        
        internal static string PromotionInfo {
            get {
                return ResourceManager.GetString("PromotionInfo", resourceCulture);
            }
        }
        
        internal static string PromotionNotify {
            get {
                return ResourceManager.GetString("PromotionNotify", resourceCulture);
            }
        }
        
        internal static string PromotionRouteActionNotSupport {
            get {
                return ResourceManager.GetString("PromotionRouteActionNotSupport", resourceCulture);
            }
        }
        
        internal static string PromotionRouteNotFound {
            get {
                return ResourceManager.GetString("PromotionRouteNotFound", resourceCulture);
            }
        }
        
        internal static string PromotionSeccessDetail {
            get {
                return ResourceManager.GetString("PromotionSeccessDetail", resourceCulture);
            }
        }
        
        internal static string PromotionSuccessAlert {
            get {
                return ResourceManager.GetString("PromotionSuccessAlert", resourceCulture);
            }
        }
        
        internal static string QrpayTitle {
            get {
                return ResourceManager.GetString("QrpayTitle", resourceCulture);
            }
        }
        
        internal static string QueryDbError {
            get {
                return ResourceManager.GetString("QueryDbError", resourceCulture);
            }
        }
        
        internal static string QuickBooking {
            get {
                return ResourceManager.GetString("QuickBooking", resourceCulture);
            }
        }
        
        internal static string RankGold {
            get {
                return ResourceManager.GetString("RankGold", resourceCulture);
            }
        }
        
        internal static string RankPlatinum {
            get {
                return ResourceManager.GetString("RankPlatinum", resourceCulture);
            }
        }
        
        internal static string RankSilver {
            get {
                return ResourceManager.GetString("RankSilver", resourceCulture);
            }
        }
        
        internal static string Rating {
            get {
                return ResourceManager.GetString("Rating", resourceCulture);
            }
        }
        
        internal static string Rating1Stars {
            get {
                return ResourceManager.GetString("Rating1Stars", resourceCulture);
            }
        }
        
        internal static string Rating3Stars {
            get {
                return ResourceManager.GetString("Rating3Stars", resourceCulture);
            }
        }
        
        internal static string Rating4Stars {
            get {
                return ResourceManager.GetString("Rating4Stars", resourceCulture);
            }
        }
        
        internal static string Rating5Stars {
            get {
                return ResourceManager.GetString("Rating5Stars", resourceCulture);
            }
        }
        
        internal static string RatingBtnDismiss {
            get {
                return ResourceManager.GetString("RatingBtnDismiss", resourceCulture);
            }
        }
        
        internal static string RatingBtnSend {
            get {
                return ResourceManager.GetString("RatingBtnSend", resourceCulture);
            }
        }
        
        internal static string RatingCommentPlaceholder {
            get {
                return ResourceManager.GetString("RatingCommentPlaceholder", resourceCulture);
            }
        }
        
        internal static string RatingContent {
            get {
                return ResourceManager.GetString("RatingContent", resourceCulture);
            }
        }
        
        internal static string RatingContent1 {
            get {
                return ResourceManager.GetString("RatingContent1", resourceCulture);
            }
        }
        
        internal static string RatingContent2 {
            get {
                return ResourceManager.GetString("RatingContent2", resourceCulture);
            }
        }
        
        internal static string RatingContent3 {
            get {
                return ResourceManager.GetString("RatingContent3", resourceCulture);
            }
        }
        
        internal static string RatingContent4 {
            get {
                return ResourceManager.GetString("RatingContent4", resourceCulture);
            }
        }
        
        internal static string RatingContent5 {
            get {
                return ResourceManager.GetString("RatingContent5", resourceCulture);
            }
        }
        
        internal static string RatingContentNote {
            get {
                return ResourceManager.GetString("RatingContentNote", resourceCulture);
            }
        }
        
        internal static string RatingContentV2 {
            get {
                return ResourceManager.GetString("RatingContentV2", resourceCulture);
            }
        }
        
        internal static string RatingExcellent {
            get {
                return ResourceManager.GetString("RatingExcellent", resourceCulture);
            }
        }
        
        internal static string RatingFragmentTopTitle {
            get {
                return ResourceManager.GetString("RatingFragmentTopTitle", resourceCulture);
            }
        }
        
        internal static string RatingGood {
            get {
                return ResourceManager.GetString("RatingGood", resourceCulture);
            }
        }
        
        internal static string RatingGreat {
            get {
                return ResourceManager.GetString("RatingGreat", resourceCulture);
            }
        }
        
        internal static string RatingLaterMaxtime {
            get {
                return ResourceManager.GetString("RatingLaterMaxtime", resourceCulture);
            }
        }
        
        internal static string RatingLow {
            get {
                return ResourceManager.GetString("RatingLow", resourceCulture);
            }
        }
        
        internal static string RatingModerate {
            get {
                return ResourceManager.GetString("RatingModerate", resourceCulture);
            }
        }
        
        internal static string RatingTitle {
            get {
                return ResourceManager.GetString("RatingTitle", resourceCulture);
            }
        }
        
        internal static string RatingTitle1 {
            get {
                return ResourceManager.GetString("RatingTitle1", resourceCulture);
            }
        }
        
        internal static string RatingTitle2 {
            get {
                return ResourceManager.GetString("RatingTitle2", resourceCulture);
            }
        }
        
        internal static string RatingTitle3 {
            get {
                return ResourceManager.GetString("RatingTitle3", resourceCulture);
            }
        }
        
        internal static string RatingTitle4 {
            get {
                return ResourceManager.GetString("RatingTitle4", resourceCulture);
            }
        }
        
        internal static string RatingTitle5 {
            get {
                return ResourceManager.GetString("RatingTitle5", resourceCulture);
            }
        }
        
        internal static string RatingType {
            get {
                return ResourceManager.GetString("RatingType", resourceCulture);
            }
        }
        
        internal static string RatingYourname {
            get {
                return ResourceManager.GetString("RatingYourname", resourceCulture);
            }
        }
        
        internal static string ReceiveGiftMoney {
            get {
                return ResourceManager.GetString("ReceiveGiftMoney", resourceCulture);
            }
        }
        
        internal static string ReceiverAccount {
            get {
                return ResourceManager.GetString("ReceiverAccount", resourceCulture);
            }
        }
        
        internal static string ReceiverName {
            get {
                return ResourceManager.GetString("ReceiverName", resourceCulture);
            }
        }
        
        internal static string ReceiverPhone {
            get {
                return ResourceManager.GetString("ReceiverPhone", resourceCulture);
            }
        }
        
        internal static string RechargeByOwnerCard {
            get {
                return ResourceManager.GetString("RechargeByOwnerCard", resourceCulture);
            }
        }
        
        internal static string RechargeWallet {
            get {
                return ResourceManager.GetString("RechargeWallet", resourceCulture);
            }
        }
        
        internal static string ReEnterNewPin {
            get {
                return ResourceManager.GetString("ReEnterNewPin", resourceCulture);
            }
        }
        
        internal static string ReEnterNewPin2 {
            get {
                return ResourceManager.GetString("ReEnterNewPin2", resourceCulture);
            }
        }
        
        internal static string ReferCodeLocked {
            get {
                return ResourceManager.GetString("ReferCodeLocked", resourceCulture);
            }
        }
        
        internal static string ReferenceCodeHint {
            get {
                return ResourceManager.GetString("ReferenceCodeHint", resourceCulture);
            }
        }
        
        internal static string RegisterAddressHolder {
            get {
                return ResourceManager.GetString("RegisterAddressHolder", resourceCulture);
            }
        }
        
        internal static string RegisterCardFalse {
            get {
                return ResourceManager.GetString("RegisterCardFalse", resourceCulture);
            }
        }
        
        internal static string RegisterCodeUnknown {
            get {
                return ResourceManager.GetString("RegisterCodeUnknown", resourceCulture);
            }
        }
        
        internal static string RegisterEmailHolder {
            get {
                return ResourceManager.GetString("RegisterEmailHolder", resourceCulture);
            }
        }
        
        internal static string RegisterNameHolder {
            get {
                return ResourceManager.GetString("RegisterNameHolder", resourceCulture);
            }
        }
        
        internal static string RegisterPhoneHolder {
            get {
                return ResourceManager.GetString("RegisterPhoneHolder", resourceCulture);
            }
        }
        
        internal static string RejectedStatus {
            get {
                return ResourceManager.GetString("RejectedStatus", resourceCulture);
            }
        }
        
        internal static string RejectStatus {
            get {
                return ResourceManager.GetString("RejectStatus", resourceCulture);
            }
        }
        
        internal static string RejectSucceed {
            get {
                return ResourceManager.GetString("RejectSucceed", resourceCulture);
            }
        }
        
        internal static string ReloginConnectFail {
            get {
                return ResourceManager.GetString("ReloginConnectFail", resourceCulture);
            }
        }
        
        internal static string ReloginConnectFinish {
            get {
                return ResourceManager.GetString("ReloginConnectFinish", resourceCulture);
            }
        }
        
        internal static string ReLoginFailOperatorCancelNotCarInfo {
            get {
                return ResourceManager.GetString("ReLoginFailOperatorCancelNotCarInfo", resourceCulture);
            }
        }
        
        internal static string ReloginWatingConnect {
            get {
                return ResourceManager.GetString("ReloginWatingConnect", resourceCulture);
            }
        }
        
        internal static string RemovePromotion {
            get {
                return ResourceManager.GetString("RemovePromotion", resourceCulture);
            }
        }
        
        internal static string ReportIssues {
            get {
                return ResourceManager.GetString("ReportIssues", resourceCulture);
            }
        }
        
        internal static string ReportSafetyIncidents {
            get {
                return ResourceManager.GetString("ReportSafetyIncidents", resourceCulture);
            }
        }
        
        internal static string RequestReEstimateTravelFee {
            get {
                return ResourceManager.GetString("RequestReEstimateTravelFee", resourceCulture);
            }
        }
        
        internal static string RequireChrome {
            get {
                return ResourceManager.GetString("RequireChrome", resourceCulture);
            }
        }
        
        internal static string ResendOTP {
            get {
                return ResourceManager.GetString("ResendOTP", resourceCulture);
            }
        }
        
        internal static string ReSendOtpCodeError {
            get {
                return ResourceManager.GetString("ReSendOtpCodeError", resourceCulture);
            }
        }
        
        internal static string ResetPin {
            get {
                return ResourceManager.GetString("ResetPin", resourceCulture);
            }
        }
        
        internal static string RouteNotifyContent {
            get {
                return ResourceManager.GetString("RouteNotifyContent", resourceCulture);
            }
        }
        
        internal static string RouteTripDetailInfo {
            get {
                return ResourceManager.GetString("RouteTripDetailInfo", resourceCulture);
            }
        }
        
        internal static string RouteTripNoAddressAndRegion {
            get {
                return ResourceManager.GetString("RouteTripNoAddressAndRegion", resourceCulture);
            }
        }
        
        internal static string RouteTripNoVehiclePlate {
            get {
                return ResourceManager.GetString("RouteTripNoVehiclePlate", resourceCulture);
            }
        }
        
        internal static string RubyMember {
            get {
                return ResourceManager.GetString("RubyMember", resourceCulture);
            }
        }
        
        internal static string SalesHasText {
            get {
                return ResourceManager.GetString("SalesHasText", resourceCulture);
            }
        }
        
        internal static string SalesItemAvailability {
            get {
                return ResourceManager.GetString("SalesItemAvailability", resourceCulture);
            }
        }
        
        internal static string SalesItemDesAvailability {
            get {
                return ResourceManager.GetString("SalesItemDesAvailability", resourceCulture);
            }
        }
        
        internal static string SalesItemFulltime {
            get {
                return ResourceManager.GetString("SalesItemFulltime", resourceCulture);
            }
        }
        
        internal static string SalesItemMoney {
            get {
                return ResourceManager.GetString("SalesItemMoney", resourceCulture);
            }
        }
        
        internal static string SalesItemTimer {
            get {
                return ResourceManager.GetString("SalesItemTimer", resourceCulture);
            }
        }
        
        internal static string SalesItemUsed {
            get {
                return ResourceManager.GetString("SalesItemUsed", resourceCulture);
            }
        }
        
        internal static string SalesPromotionEmpty {
            get {
                return ResourceManager.GetString("SalesPromotionEmpty", resourceCulture);
            }
        }
        
        internal static string SalesPromotionOnly {
            get {
                return ResourceManager.GetString("SalesPromotionOnly", resourceCulture);
            }
        }
        
        internal static string SalesPromotionTitle {
            get {
                return ResourceManager.GetString("SalesPromotionTitle", resourceCulture);
            }
        }
        
        internal static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        internal static string SaveImageFail {
            get {
                return ResourceManager.GetString("SaveImageFail", resourceCulture);
            }
        }
        
        internal static string SaveImageSuccess {
            get {
                return ResourceManager.GetString("SaveImageSuccess", resourceCulture);
            }
        }
        
        internal static string SavePoint {
            get {
                return ResourceManager.GetString("SavePoint", resourceCulture);
            }
        }
        
        internal static string SavePointSucceed {
            get {
                return ResourceManager.GetString("SavePointSucceed", resourceCulture);
            }
        }
        
        internal static string SaveQrCode {
            get {
                return ResourceManager.GetString("SaveQrCode", resourceCulture);
            }
        }
        
        internal static string SBtnAlert {
            get {
                return ResourceManager.GetString("SBtnAlert", resourceCulture);
            }
        }
        
        internal static string ScanQrCodeDescription {
            get {
                return ResourceManager.GetString("ScanQrCodeDescription", resourceCulture);
            }
        }
        
        internal static string ScanQrCodeNotBookId {
            get {
                return ResourceManager.GetString("ScanQrCodeNotBookId", resourceCulture);
            }
        }
        
        internal static string ScanQRtoRecharge {
            get {
                return ResourceManager.GetString("ScanQRtoRecharge", resourceCulture);
            }
        }
        
        internal static string SConfirmNotNetwork {
            get {
                return ResourceManager.GetString("SConfirmNotNetwork", resourceCulture);
            }
        }
        
        internal static string SearchAddAddress {
            get {
                return ResourceManager.GetString("SearchAddAddress", resourceCulture);
            }
        }
        
        internal static string SearchAddressFrom {
            get {
                return ResourceManager.GetString("SearchAddressFrom", resourceCulture);
            }
        }
        
        internal static string SearchAddressHome {
            get {
                return ResourceManager.GetString("SearchAddressHome", resourceCulture);
            }
        }
        
        internal static string SearchAddressHomeHint {
            get {
                return ResourceManager.GetString("SearchAddressHomeHint", resourceCulture);
            }
        }
        
        internal static string SearchAddressHomeNull {
            get {
                return ResourceManager.GetString("SearchAddressHomeNull", resourceCulture);
            }
        }
        
        internal static string SearchAddressImGoingTo {
            get {
                return ResourceManager.GetString("SearchAddressImGoingTo", resourceCulture);
            }
        }
        
        internal static string SearchAddressNumber {
            get {
                return ResourceManager.GetString("SearchAddressNumber", resourceCulture);
            }
        }
        
        internal static string SearchAddressOffice {
            get {
                return ResourceManager.GetString("SearchAddressOffice", resourceCulture);
            }
        }
        
        internal static string SearchAddressSchool {
            get {
                return ResourceManager.GetString("SearchAddressSchool", resourceCulture);
            }
        }
        
        internal static string SearchAddressTitle {
            get {
                return ResourceManager.GetString("SearchAddressTitle", resourceCulture);
            }
        }
        
        internal static string SearchAddressTo {
            get {
                return ResourceManager.GetString("SearchAddressTo", resourceCulture);
            }
        }
        
        internal static string SearchAddressToConfirm {
            get {
                return ResourceManager.GetString("SearchAddressToConfirm", resourceCulture);
            }
        }
        
        internal static string SearchAddressToConfirmFrom {
            get {
                return ResourceManager.GetString("SearchAddressToConfirmFrom", resourceCulture);
            }
        }
        
        internal static string SearchAddressToConfirmTo {
            get {
                return ResourceManager.GetString("SearchAddressToConfirmTo", resourceCulture);
            }
        }
        
        internal static string SearchAddressWorking {
            get {
                return ResourceManager.GetString("SearchAddressWorking", resourceCulture);
            }
        }
        
        internal static string SearchAddressWorkingHint {
            get {
                return ResourceManager.GetString("SearchAddressWorkingHint", resourceCulture);
            }
        }
        
        internal static string SearchAddressWorkNull {
            get {
                return ResourceManager.GetString("SearchAddressWorkNull", resourceCulture);
            }
        }
        
        internal static string SearchBarHit {
            get {
                return ResourceManager.GetString("SearchBarHit", resourceCulture);
            }
        }
        
        internal static string SearchGoogleAlert {
            get {
                return ResourceManager.GetString("SearchGoogleAlert", resourceCulture);
            }
        }
        
        internal static string SearchGoogleInput {
            get {
                return ResourceManager.GetString("SearchGoogleInput", resourceCulture);
            }
        }
        
        internal static string SearchSelectOnMap {
            get {
                return ResourceManager.GetString("SearchSelectOnMap", resourceCulture);
            }
        }
        
        internal static string SeatsNumber {
            get {
                return ResourceManager.GetString("SeatsNumber", resourceCulture);
            }
        }
        
        internal static string SecondaryAccount {
            get {
                return ResourceManager.GetString("SecondaryAccount", resourceCulture);
            }
        }
        
        internal static string SeeMore {
            get {
                return ResourceManager.GetString("SeeMore", resourceCulture);
            }
        }
        
        internal static string SelectAddress {
            get {
                return ResourceManager.GetString("SelectAddress", resourceCulture);
            }
        }
        
        internal static string SelectCarType {
            get {
                return ResourceManager.GetString("SelectCarType", resourceCulture);
            }
        }
        
        internal static string SelectCountry {
            get {
                return ResourceManager.GetString("SelectCountry", resourceCulture);
            }
        }
        
        internal static string SelectLanguage {
            get {
                return ResourceManager.GetString("SelectLanguage", resourceCulture);
            }
        }
        
        internal static string SelectLanguageAlert {
            get {
                return ResourceManager.GetString("SelectLanguageAlert", resourceCulture);
            }
        }
        
        internal static string SelectToolToProcess {
            get {
                return ResourceManager.GetString("SelectToolToProcess", resourceCulture);
            }
        }
    }
}
