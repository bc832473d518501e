namespace Shared.Core.Resources {
    internal partial class MultiLingualStrings {
        
        internal static string BookEnableNetwork {
            get {
                return ResourceManager.GetString("BookEnableNetwork", resourceCulture);
            }
        }
        
        internal static string BookEstimationInfo {
            get {
                return ResourceManager.GetString("BookEstimationInfo", resourceCulture);
            }
        }
        
        internal static string BookFail {
            get {
                return ResourceManager.GetString("BookFail", resourceCulture);
            }
        }
        
        internal static string BookFastBtn {
            get {
                return ResourceManager.GetString("BookFastBtn", resourceCulture);
            }
        }
        
        internal static string BookFinish {
            get {
                return ResourceManager.GetString("BookFinish", resourceCulture);
            }
        }
        
        internal static string BookForOther {
            get {
                return ResourceManager.GetString("BookForOther", resourceCulture);
            }
        }
        
        internal static string BookForOtherConfirm {
            get {
                return ResourceManager.GetString("BookForOtherConfirm", resourceCulture);
            }
        }
        
        internal static string BookForOtherConfirmSpanText {
            get {
                return ResourceManager.GetString("BookForOtherConfirmSpanText", resourceCulture);
            }
        }
        
        internal static string BookForOtherInfo {
            get {
                return ResourceManager.GetString("BookForOtherInfo", resourceCulture);
            }
        }
        
        internal static string BookForOtherNotSupport {
            get {
                return ResourceManager.GetString("BookForOtherNotSupport", resourceCulture);
            }
        }
        
        internal static string BookForYou {
            get {
                return ResourceManager.GetString("BookForYou", resourceCulture);
            }
        }
        
        internal static string BookingLimosine {
            get {
                return ResourceManager.GetString("BookingLimosine", resourceCulture);
            }
        }
        
        internal static string BookingSchedule {
            get {
                return ResourceManager.GetString("BookingSchedule", resourceCulture);
            }
        }
        
        internal static string BookingScheduleReserve {
            get {
                return ResourceManager.GetString("BookingScheduleReserve", resourceCulture);
            }
        }
        
        internal static string BookingShareBtn {
            get {
                return ResourceManager.GetString("BookingShareBtn", resourceCulture);
            }
        }
        
        internal static string BookInviteDescription {
            get {
                return ResourceManager.GetString("BookInviteDescription", resourceCulture);
            }
        }
        
        internal static string BookInviteDescriptionOrder {
            get {
                return ResourceManager.GetString("BookInviteDescriptionOrder", resourceCulture);
            }
        }
        
        internal static string BookInviteDescriptionOrderNotBookAgain {
            get {
                return ResourceManager.GetString("BookInviteDescriptionOrderNotBookAgain", resourceCulture);
            }
        }
        
        internal static string BookInviteMeetCarBtn {
            get {
                return ResourceManager.GetString("BookInviteMeetCarBtn", resourceCulture);
            }
        }
        
        internal static string BookInviteSubtitle {
            get {
                return ResourceManager.GetString("BookInviteSubtitle", resourceCulture);
            }
        }
        
        internal static string BookInviteUserCancel {
            get {
                return ResourceManager.GetString("BookInviteUserCancel", resourceCulture);
            }
        }
        
        internal static string BookInviteUserCancelOrder {
            get {
                return ResourceManager.GetString("BookInviteUserCancelOrder", resourceCulture);
            }
        }
        
        internal static string BookMeetCarConfirm {
            get {
                return ResourceManager.GetString("BookMeetCarConfirm", resourceCulture);
            }
        }
        
        internal static string BookMeetCarConfirmOrder {
            get {
                return ResourceManager.GetString("BookMeetCarConfirmOrder", resourceCulture);
            }
        }
        
        internal static string BookNoteExample {
            get {
                return ResourceManager.GetString("BookNoteExample", resourceCulture);
            }
        }
        
        internal static string BookNoteInput {
            get {
                return ResourceManager.GetString("BookNoteInput", resourceCulture);
            }
        }
        
        internal static string BookNotesDescription {
            get {
                return ResourceManager.GetString("BookNotesDescription", resourceCulture);
            }
        }
        
        internal static string BookNotesHint {
            get {
                return ResourceManager.GetString("BookNotesHint", resourceCulture);
            }
        }
        
        internal static string BookNotesHintInput {
            get {
                return ResourceManager.GetString("BookNotesHintInput", resourceCulture);
            }
        }
        
        internal static string BookNotesTitle {
            get {
                return ResourceManager.GetString("BookNotesTitle", resourceCulture);
            }
        }
        
        internal static string BookNotSupportAre {
            get {
                return ResourceManager.GetString("BookNotSupportAre", resourceCulture);
            }
        }
        
        internal static string BookNotSupportBottom {
            get {
                return ResourceManager.GetString("BookNotSupportBottom", resourceCulture);
            }
        }
        
        internal static string BookNotSupportTop {
            get {
                return ResourceManager.GetString("BookNotSupportTop", resourceCulture);
            }
        }
        
        internal static string BookNumber {
            get {
                return ResourceManager.GetString("BookNumber", resourceCulture);
            }
        }
        
        internal static string BookOperatorCancelWrong {
            get {
                return ResourceManager.GetString("BookOperatorCancelWrong", resourceCulture);
            }
        }
        
        internal static string BookOperatorCancelWrongOrder {
            get {
                return ResourceManager.GetString("BookOperatorCancelWrongOrder", resourceCulture);
            }
        }
        
        internal static string BookOperatorSetCarFail {
            get {
                return ResourceManager.GetString("BookOperatorSetCarFail", resourceCulture);
            }
        }
        
        internal static string BookOperatorSetCarSuccess {
            get {
                return ResourceManager.GetString("BookOperatorSetCarSuccess", resourceCulture);
            }
        }
        
        internal static string BookOptionTitle {
            get {
                return ResourceManager.GetString("BookOptionTitle", resourceCulture);
            }
        }
        
        internal static string BookOtherHistoryDeleteAlert {
            get {
                return ResourceManager.GetString("BookOtherHistoryDeleteAlert", resourceCulture);
            }
        }
        
        internal static string BookOtherHistoryDeleteConfirm {
            get {
                return ResourceManager.GetString("BookOtherHistoryDeleteConfirm", resourceCulture);
            }
        }
        
        internal static string BookOtherHistoryPaymentNotSupport {
            get {
                return ResourceManager.GetString("BookOtherHistoryPaymentNotSupport", resourceCulture);
            }
        }
        
        internal static string BookOtherPaymentMethodCard {
            get {
                return ResourceManager.GetString("BookOtherPaymentMethodCard", resourceCulture);
            }
        }
        
        internal static string BookOtherPaymentMethodCardG7 {
            get {
                return ResourceManager.GetString("BookOtherPaymentMethodCardG7", resourceCulture);
            }
        }
        
        internal static string BookOtherUserAlert {
            get {
                return ResourceManager.GetString("BookOtherUserAlert", resourceCulture);
            }
        }
        
        internal static string BookOtherUserAlertBtnYes {
            get {
                return ResourceManager.GetString("BookOtherUserAlertBtnYes", resourceCulture);
            }
        }
        
        internal static string BookOtherUserAlertDes {
            get {
                return ResourceManager.GetString("BookOtherUserAlertDes", resourceCulture);
            }
        }
        
        internal static string BookOtherUserInitBookComment {
            get {
                return ResourceManager.GetString("BookOtherUserInitBookComment", resourceCulture);
            }
        }
        
        internal static string BookOtherUserPage {
            get {
                return ResourceManager.GetString("BookOtherUserPage", resourceCulture);
            }
        }
        
        internal static string BookOtherUserPageNameEmpty {
            get {
                return ResourceManager.GetString("BookOtherUserPageNameEmpty", resourceCulture);
            }
        }
        
        internal static string BookOtherUserPageNameRequired {
            get {
                return ResourceManager.GetString("BookOtherUserPageNameRequired", resourceCulture);
            }
        }
        
        internal static string BookOtherUserPagePhoneRequired {
            get {
                return ResourceManager.GetString("BookOtherUserPagePhoneRequired", resourceCulture);
            }
        }
        
        internal static string BookPaymentTitle {
            get {
                return ResourceManager.GetString("BookPaymentTitle", resourceCulture);
            }
        }
        
        internal static string BookPolylineNull {
            get {
                return ResourceManager.GetString("BookPolylineNull", resourceCulture);
            }
        }
        
        internal static string BookReceiveTaxiCompany {
            get {
                return ResourceManager.GetString("BookReceiveTaxiCompany", resourceCulture);
            }
        }
        
        internal static string BookReceiveTaxiNote2 {
            get {
                return ResourceManager.GetString("BookReceiveTaxiNote2", resourceCulture);
            }
        }
        
        internal static string BookReceiveTaxiNote3 {
            get {
                return ResourceManager.GetString("BookReceiveTaxiNote3", resourceCulture);
            }
        }
        
        internal static string BookReceiveTaxiNotRelogin {
            get {
                return ResourceManager.GetString("BookReceiveTaxiNotRelogin", resourceCulture);
            }
        }
        
        internal static string BookReceiveTaxiTimeout {
            get {
                return ResourceManager.GetString("BookReceiveTaxiTimeout", resourceCulture);
            }
        }
        
        internal static string BookReloginTaxiTimeout {
            get {
                return ResourceManager.GetString("BookReloginTaxiTimeout", resourceCulture);
            }
        }
        
        internal static string BookScheduleCancelBtn {
            get {
                return ResourceManager.GetString("BookScheduleCancelBtn", resourceCulture);
            }
        }
        
        internal static string BookScheduleCancelSuccess {
            get {
                return ResourceManager.GetString("BookScheduleCancelSuccess", resourceCulture);
            }
        }
        
        internal static string BookScheduleHeader {
            get {
                return ResourceManager.GetString("BookScheduleHeader", resourceCulture);
            }
        }
        
        internal static string BookScheduleHour {
            get {
                return ResourceManager.GetString("BookScheduleHour", resourceCulture);
            }
        }
        
        internal static string BookScheduleMinute {
            get {
                return ResourceManager.GetString("BookScheduleMinute", resourceCulture);
            }
        }
        
        internal static string BookScheduleShowBtn {
            get {
                return ResourceManager.GetString("BookScheduleShowBtn", resourceCulture);
            }
        }
        
        internal static string BookScheduleTimeAt {
            get {
                return ResourceManager.GetString("BookScheduleTimeAt", resourceCulture);
            }
        }
        
        internal static string BookScheduleTitle {
            get {
                return ResourceManager.GetString("BookScheduleTitle", resourceCulture);
            }
        }
        
        internal static string BookSearchBaAddress {
            get {
                return ResourceManager.GetString("BookSearchBaAddress", resourceCulture);
            }
        }
        
        internal static string BookSearchGoogleAlert {
            get {
                return ResourceManager.GetString("BookSearchGoogleAlert", resourceCulture);
            }
        }
        
        internal static string BookSearchGoogleAuto {
            get {
                return ResourceManager.GetString("BookSearchGoogleAuto", resourceCulture);
            }
        }
        
        internal static string BookSearchGoogleError {
            get {
                return ResourceManager.GetString("BookSearchGoogleError", resourceCulture);
            }
        }
        
        internal static string BookSearchGoogleGpsNotEnable {
            get {
                return ResourceManager.GetString("BookSearchGoogleGpsNotEnable", resourceCulture);
            }
        }
        
        internal static string BookSearchGoogleInput {
            get {
                return ResourceManager.GetString("BookSearchGoogleInput", resourceCulture);
            }
        }
        
        internal static string BookSearchLatLngPoint {
            get {
                return ResourceManager.GetString("BookSearchLatLngPoint", resourceCulture);
            }
        }
        
        internal static string BookSearchMapsAddress {
            get {
                return ResourceManager.GetString("BookSearchMapsAddress", resourceCulture);
            }
        }
        
        internal static string BookSearchRecentAddress {
            get {
                return ResourceManager.GetString("BookSearchRecentAddress", resourceCulture);
            }
        }
        
        internal static string BookSearchRecentAlert {
            get {
                return ResourceManager.GetString("BookSearchRecentAlert", resourceCulture);
            }
        }
        
        internal static string BookSelectedAddressBtn {
            get {
                return ResourceManager.GetString("BookSelectedAddressBtn", resourceCulture);
            }
        }
        
        internal static string BookSelectedAddressToBtn {
            get {
                return ResourceManager.GetString("BookSelectedAddressToBtn", resourceCulture);
            }
        }
        
        internal static string BookSelectedAddressToBtnOrder {
            get {
                return ResourceManager.GetString("BookSelectedAddressToBtnOrder", resourceCulture);
            }
        }
        
        internal static string BookStepOptionBtn {
            get {
                return ResourceManager.GetString("BookStepOptionBtn", resourceCulture);
            }
        }
        
        internal static string BookTaxiBtn {
            get {
                return ResourceManager.GetString("BookTaxiBtn", resourceCulture);
            }
        }
        
        internal static string BookTaxiCompaniesBookItem {
            get {
                return ResourceManager.GetString("BookTaxiCompaniesBookItem", resourceCulture);
            }
        }
        
        internal static string BookTaxiConfirm {
            get {
                return ResourceManager.GetString("BookTaxiConfirm", resourceCulture);
            }
        }
        
        internal static string BookTaxiNotNetwork {
            get {
                return ResourceManager.GetString("BookTaxiNotNetwork", resourceCulture);
            }
        }
        
        internal static string BookTaxiPromotionDescription {
            get {
                return ResourceManager.GetString("BookTaxiPromotionDescription", resourceCulture);
            }
        }
        
        internal static string BookTaxiReturn {
            get {
                return ResourceManager.GetString("BookTaxiReturn", resourceCulture);
            }
        }
        
        internal static string BookTaxiTitle {
            get {
                return ResourceManager.GetString("BookTaxiTitle", resourceCulture);
            }
        }
        
        internal static string BookTimeTitle {
            get {
                return ResourceManager.GetString("BookTimeTitle", resourceCulture);
            }
        }
        
        internal static string BookTotalAmountMoney {
            get {
                return ResourceManager.GetString("BookTotalAmountMoney", resourceCulture);
            }
        }
        
        internal static string BookTypeContract {
            get {
                return ResourceManager.GetString("BookTypeContract", resourceCulture);
            }
        }
        
        internal static string BookTypeLong {
            get {
                return ResourceManager.GetString("BookTypeLong", resourceCulture);
            }
        }
        
        internal static string BookTypeReturn {
            get {
                return ResourceManager.GetString("BookTypeReturn", resourceCulture);
            }
        }
        
        internal static string BookUtilitiesTitle {
            get {
                return ResourceManager.GetString("BookUtilitiesTitle", resourceCulture);
            }
        }
        
        internal static string BookWalletTitle {
            get {
                return ResourceManager.GetString("BookWalletTitle", resourceCulture);
            }
        }
        
        internal static string Bronze {
            get {
                return ResourceManager.GetString("Bronze", resourceCulture);
            }
        }
        
        internal static string BtnAccept {
            get {
                return ResourceManager.GetString("BtnAccept", resourceCulture);
            }
        }
        
        internal static string BtnAddCard {
            get {
                return ResourceManager.GetString("BtnAddCard", resourceCulture);
            }
        }
        
        internal static string BtnAddCardContinue {
            get {
                return ResourceManager.GetString("BtnAddCardContinue", resourceCulture);
            }
        }
        
        internal static string BtnAllow {
            get {
                return ResourceManager.GetString("BtnAllow", resourceCulture);
            }
        }
        
        internal static string BtnAsk {
            get {
                return ResourceManager.GetString("BtnAsk", resourceCulture);
            }
        }
        
        internal static string BtnBack {
            get {
                return ResourceManager.GetString("BtnBack", resourceCulture);
            }
        }
        
        internal static string BtnBookAgain {
            get {
                return ResourceManager.GetString("BtnBookAgain", resourceCulture);
            }
        }
        
        internal static string BtnBookFavoriteCompany {
            get {
                return ResourceManager.GetString("BtnBookFavoriteCompany", resourceCulture);
            }
        }
        
        internal static string BtnBookLater {
            get {
                return ResourceManager.GetString("BtnBookLater", resourceCulture);
            }
        }
        
        internal static string BtnBookNow {
            get {
                return ResourceManager.GetString("BtnBookNow", resourceCulture);
            }
        }
        
        internal static string BtnBookOtherCompany {
            get {
                return ResourceManager.GetString("BtnBookOtherCompany", resourceCulture);
            }
        }
        
        internal static string BtnBookSelectedCompany {
            get {
                return ResourceManager.GetString("BtnBookSelectedCompany", resourceCulture);
            }
        }
        
        internal static string BtnBookTaxi {
            get {
                return ResourceManager.GetString("BtnBookTaxi", resourceCulture);
            }
        }
        
        internal static string BtnBuy {
            get {
                return ResourceManager.GetString("BtnBuy", resourceCulture);
            }
        }
        
        internal static string BtnCall {
            get {
                return ResourceManager.GetString("BtnCall", resourceCulture);
            }
        }
        
        internal static string BtnCallDriver {
            get {
                return ResourceManager.GetString("BtnCallDriver", resourceCulture);
            }
        }
        
        internal static string BtnCallDriver2 {
            get {
                return ResourceManager.GetString("BtnCallDriver2", resourceCulture);
            }
        }
        
        internal static string BtnCancel {
            get {
                return ResourceManager.GetString("BtnCancel", resourceCulture);
            }
        }
        
        internal static string BtnCancel2 {
            get {
                return ResourceManager.GetString("BtnCancel2", resourceCulture);
            }
        }
        
        internal static string BtnClose {
            get {
                return ResourceManager.GetString("BtnClose", resourceCulture);
            }
        }
        
        internal static string BtnComplete {
            get {
                return ResourceManager.GetString("BtnComplete", resourceCulture);
            }
        }
        
        internal static string BtnConfirm {
            get {
                return ResourceManager.GetString("BtnConfirm", resourceCulture);
            }
        }
        
        internal static string BtnCreateOrder {
            get {
                return ResourceManager.GetString("BtnCreateOrder", resourceCulture);
            }
        }
        
        internal static string BtnDelete {
            get {
                return ResourceManager.GetString("BtnDelete", resourceCulture);
            }
        }
        
        internal static string BtnDeny {
            get {
                return ResourceManager.GetString("BtnDeny", resourceCulture);
            }
        }
        
        internal static string BtnDismiss {
            get {
                return ResourceManager.GetString("BtnDismiss", resourceCulture);
            }
        }
        
        internal static string BtnEditCard {
            get {
                return ResourceManager.GetString("BtnEditCard", resourceCulture);
            }
        }
        
        internal static string BtnExit {
            get {
                return ResourceManager.GetString("BtnExit", resourceCulture);
            }
        }
        
        internal static string BtnFastBook {
            get {
                return ResourceManager.GetString("BtnFastBook", resourceCulture);
            }
        }
        
        internal static string BtnFinish {
            get {
                return ResourceManager.GetString("BtnFinish", resourceCulture);
            }
        }
        
        internal static string BtnLogin {
            get {
                return ResourceManager.GetString("BtnLogin", resourceCulture);
            }
        }
        
        internal static string BtnLogout {
            get {
                return ResourceManager.GetString("BtnLogout", resourceCulture);
            }
        }
        
        internal static string BtnNewBook {
            get {
                return ResourceManager.GetString("BtnNewBook", resourceCulture);
            }
        }
        
        internal static string BtnNext {
            get {
                return ResourceManager.GetString("BtnNext", resourceCulture);
            }
        }
        
        internal static string BtnOk {
            get {
                return ResourceManager.GetString("BtnOk", resourceCulture);
            }
        }
        
        internal static string BtnOut {
            get {
                return ResourceManager.GetString("BtnOut", resourceCulture);
            }
        }
        
        internal static string BtnReaded {
            get {
                return ResourceManager.GetString("BtnReaded", resourceCulture);
            }
        }
        
        internal static string BtnRecharge {
            get {
                return ResourceManager.GetString("BtnRecharge", resourceCulture);
            }
        }
        
        internal static string BtnReconnect {
            get {
                return ResourceManager.GetString("BtnReconnect", resourceCulture);
            }
        }
        
        internal static string BtnRegister {
            get {
                return ResourceManager.GetString("BtnRegister", resourceCulture);
            }
        }
        
        internal static string BtnRestart {
            get {
                return ResourceManager.GetString("BtnRestart", resourceCulture);
            }
        }
        
        internal static string BtnRetry {
            get {
                return ResourceManager.GetString("BtnRetry", resourceCulture);
            }
        }
        
        internal static string BtnSave {
            get {
                return ResourceManager.GetString("BtnSave", resourceCulture);
            }
        }
        
        internal static string BtnSee {
            get {
                return ResourceManager.GetString("BtnSee", resourceCulture);
            }
        }
        
        internal static string BtnSent {
            get {
                return ResourceManager.GetString("BtnSent", resourceCulture);
            }
        }
        
        internal static string BtnSetting {
            get {
                return ResourceManager.GetString("BtnSetting", resourceCulture);
            }
        }
        
        internal static string BtnUpdate {
            get {
                return ResourceManager.GetString("BtnUpdate", resourceCulture);
            }
        }
        
        internal static string CalculatedByTaxiClock {
            get {
                return ResourceManager.GetString("CalculatedByTaxiClock", resourceCulture);
            }
        }
        
        internal static string CallHotlineText {
            get {
                return ResourceManager.GetString("CallHotlineText", resourceCulture);
            }
        }
        
        internal static string CallOperator {
            get {
                return ResourceManager.GetString("CallOperator", resourceCulture);
            }
        }
        
        internal static string CancelBookForOtherConfirm {
            get {
                return ResourceManager.GetString("CancelBookForOtherConfirm", resourceCulture);
            }
        }
        
        internal static string CancelBookForOtherInfo {
            get {
                return ResourceManager.GetString("CancelBookForOtherInfo", resourceCulture);
            }
        }
        
        internal static string CancelBookTitle {
            get {
                return ResourceManager.GetString("CancelBookTitle", resourceCulture);
            }
        }
        
        internal static string Canceled {
            get {
                return ResourceManager.GetString("Canceled", resourceCulture);
            }
        }
        
        internal static string CanceledTrip {
            get {
                return ResourceManager.GetString("CanceledTrip", resourceCulture);
            }
        }
        
        internal static string CancelledOrderList {
            get {
                return ResourceManager.GetString("CancelledOrderList", resourceCulture);
            }
        }
        
        internal static string CancelLink {
            get {
                return ResourceManager.GetString("CancelLink", resourceCulture);
            }
        }
        
        internal static string CancelStatus {
            get {
                return ResourceManager.GetString("CancelStatus", resourceCulture);
            }
        }
        
        internal static string CanNotGetPromotionMoney {
            get {
                return ResourceManager.GetString("CanNotGetPromotionMoney", resourceCulture);
            }
        }
        
        internal static string CannotGetReasonCancel {
            get {
                return ResourceManager.GetString("CannotGetReasonCancel", resourceCulture);
            }
        }
        
        internal static string CanNotGetSurchargeMoney {
            get {
                return ResourceManager.GetString("CanNotGetSurchargeMoney", resourceCulture);
            }
        }
        
        internal static string CannotScanQrCode {
            get {
                return ResourceManager.GetString("CannotScanQrCode", resourceCulture);
            }
        }
        
        internal static string CantEnterYourRefCode {
            get {
                return ResourceManager.GetString("CantEnterYourRefCode", resourceCulture);
            }
        }
        
        internal static string CarContractAToB {
            get {
                return ResourceManager.GetString("CarContractAToB", resourceCulture);
            }
        }
        
        internal static string CardClass {
            get {
                return ResourceManager.GetString("CardClass", resourceCulture);
            }
        }
        
        internal static string CardDetailStr {
            get {
                return ResourceManager.GetString("CardDetailStr", resourceCulture);
            }
        }
        
        internal static string CardDoesNotAllowBookForOther {
            get {
                return ResourceManager.GetString("CardDoesNotAllowBookForOther", resourceCulture);
            }
        }
        
        internal static string CardLimit {
            get {
                return ResourceManager.GetString("CardLimit", resourceCulture);
            }
        }
        
        internal static string CardLimit2 {
            get {
                return ResourceManager.GetString("CardLimit2", resourceCulture);
            }
        }
        
        internal static string CardNotAssociateWithAppNotify {
            get {
                return ResourceManager.GetString("CardNotAssociateWithAppNotify", resourceCulture);
            }
        }
        
        internal static string CardNotAssociateWithAppWarning {
            get {
                return ResourceManager.GetString("CardNotAssociateWithAppWarning", resourceCulture);
            }
        }
        
        internal static string CardOwnerName {
            get {
                return ResourceManager.GetString("CardOwnerName", resourceCulture);
            }
        }
        
        internal static string CardRequireOtp {
            get {
                return ResourceManager.GetString("CardRequireOtp", resourceCulture);
            }
        }
        
        internal static string CardScanQrCode {
            get {
                return ResourceManager.GetString("CardScanQrCode", resourceCulture);
            }
        }
        
        internal static string CardType {
            get {
                return ResourceManager.GetString("CardType", resourceCulture);
            }
        }
        
        internal static string CardWrongOtp {
            get {
                return ResourceManager.GetString("CardWrongOtp", resourceCulture);
            }
        }
        
        internal static string CarNumberBsx {
            get {
                return ResourceManager.GetString("CarNumberBsx", resourceCulture);
            }
        }
        
        internal static string CarNumberSh {
            get {
                return ResourceManager.GetString("CarNumberSh", resourceCulture);
            }
        }
        
        internal static string CarType {
            get {
                return ResourceManager.GetString("CarType", resourceCulture);
            }
        }
        
        internal static string CarType4Seat {
            get {
                return ResourceManager.GetString("CarType4Seat", resourceCulture);
            }
        }
        
        internal static string CarType4SeatAirport {
            get {
                return ResourceManager.GetString("CarType4SeatAirport", resourceCulture);
            }
        }
        
        internal static string CarType4SeatLarge {
            get {
                return ResourceManager.GetString("CarType4SeatLarge", resourceCulture);
            }
        }
        
        internal static string CarType4SeatLow {
            get {
                return ResourceManager.GetString("CarType4SeatLow", resourceCulture);
            }
        }
        
        internal static string CarType7Seat {
            get {
                return ResourceManager.GetString("CarType7Seat", resourceCulture);
            }
        }
        
        internal static string CarType7SeatAirport {
            get {
                return ResourceManager.GetString("CarType7SeatAirport", resourceCulture);
            }
        }
        
        internal static string CarType7SeatSmall {
            get {
                return ResourceManager.GetString("CarType7SeatSmall", resourceCulture);
            }
        }
        
        internal static string CarTypeAirport {
            get {
                return ResourceManager.GetString("CarTypeAirport", resourceCulture);
            }
        }
        
        internal static string CarTypeAll {
            get {
                return ResourceManager.GetString("CarTypeAll", resourceCulture);
            }
        }
        
        internal static string CarTypeAuto {
            get {
                return ResourceManager.GetString("CarTypeAuto", resourceCulture);
            }
        }
        
        internal static string CartypeCarTab {
            get {
                return ResourceManager.GetString("CartypeCarTab", resourceCulture);
            }
        }
        
        internal static string CarTypeCenter {
            get {
                return ResourceManager.GetString("CarTypeCenter", resourceCulture);
            }
        }
        
        internal static string CartypeInnerCityTab {
            get {
                return ResourceManager.GetString("CartypeInnerCityTab", resourceCulture);
            }
        }
        
        internal static string CarTypeUnknown {
            get {
                return ResourceManager.GetString("CarTypeUnknown", resourceCulture);
            }
        }
        
        internal static string CashPaymentMethod {
            get {
                return ResourceManager.GetString("CashPaymentMethod", resourceCulture);
            }
        }
        
        internal static string ChangePinDescription {
            get {
                return ResourceManager.GetString("ChangePinDescription", resourceCulture);
            }
        }
        
        internal static string ChangePinDescription2 {
            get {
                return ResourceManager.GetString("ChangePinDescription2", resourceCulture);
            }
        }
        
        internal static string ChangePinFailed {
            get {
                return ResourceManager.GetString("ChangePinFailed", resourceCulture);
            }
        }
        
        internal static string ChangePinFailed2 {
            get {
                return ResourceManager.GetString("ChangePinFailed2", resourceCulture);
            }
        }
        
        internal static string ChangePinSucceed {
            get {
                return ResourceManager.GetString("ChangePinSucceed", resourceCulture);
            }
        }
        
        internal static string ChangePinSucceed2 {
            get {
                return ResourceManager.GetString("ChangePinSucceed2", resourceCulture);
            }
        }
        
        internal static string ChangePinSucceedDialog {
            get {
                return ResourceManager.GetString("ChangePinSucceedDialog", resourceCulture);
            }
        }
        
        internal static string ChangePinTitle {
            get {
                return ResourceManager.GetString("ChangePinTitle", resourceCulture);
            }
        }
        
        internal static string ChangeToCashPaymentHint {
            get {
                return ResourceManager.GetString("ChangeToCashPaymentHint", resourceCulture);
            }
        }
        
        internal static string CheckingDataValidateBeforeBooking {
            get {
                return ResourceManager.GetString("CheckingDataValidateBeforeBooking", resourceCulture);
            }
        }
        
        internal static string CheckingPromotion {
            get {
                return ResourceManager.GetString("CheckingPromotion", resourceCulture);
            }
        }
        
        internal static string CheckReceiverInfoFailed {
            get {
                return ResourceManager.GetString("CheckReceiverInfoFailed", resourceCulture);
            }
        }
        
        internal static string CheckReceiverPhone {
            get {
                return ResourceManager.GetString("CheckReceiverPhone", resourceCulture);
            }
        }
        
        internal static string ChooseCardToLink {
            get {
                return ResourceManager.GetString("ChooseCardToLink", resourceCulture);
            }
        }
        
        internal static string ChooseDstPoint {
            get {
                return ResourceManager.GetString("ChooseDstPoint", resourceCulture);
            }
        }
        
        internal static string ChoosePickupPoint {
            get {
                return ResourceManager.GetString("ChoosePickupPoint", resourceCulture);
            }
        }
        
        internal static string ChooseTime {
            get {
                return ResourceManager.GetString("ChooseTime", resourceCulture);
            }
        }
        
        internal static string ClientError {
            get {
                return ResourceManager.GetString("ClientError", resourceCulture);
            }
        }
        
        internal static string CompanyExtraInfo {
            get {
                return ResourceManager.GetString("CompanyExtraInfo", resourceCulture);
            }
        }
        
        internal static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        internal static string CompanyPromotionStatusFail {
            get {
                return ResourceManager.GetString("CompanyPromotionStatusFail", resourceCulture);
            }
        }
        
        internal static string CompanySpecificPromoCodes {
            get {
                return ResourceManager.GetString("CompanySpecificPromoCodes", resourceCulture);
            }
        }
        
        internal static string CompletedTrip {
            get {
                return ResourceManager.GetString("CompletedTrip", resourceCulture);
            }
        }
        
        internal static string ConfirmAssociateAsk {
            get {
                return ResourceManager.GetString("ConfirmAssociateAsk", resourceCulture);
            }
        }
        
        internal static string ConfirmAssociateCard {
            get {
                return ResourceManager.GetString("ConfirmAssociateCard", resourceCulture);
            }
        }
        
        internal static string ConfirmBtnCall {
            get {
                return ResourceManager.GetString("ConfirmBtnCall", resourceCulture);
            }
        }
        
        internal static string ConfirmLink {
            get {
                return ResourceManager.GetString("ConfirmLink", resourceCulture);
            }
        }
        
        internal static string ConfirmMethod {
            get {
                return ResourceManager.GetString("ConfirmMethod", resourceCulture);
            }
        }
        
        internal static string ConfirmNotNetwork {
            get {
                return ResourceManager.GetString("ConfirmNotNetwork", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderPromotion {
            get {
                return ResourceManager.GetString("ConfirmOrderPromotion", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderPromotionValue {
            get {
                return ResourceManager.GetString("ConfirmOrderPromotionValue", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvApartmentNumberHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvApartmentNumberHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvDriverNoteHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvDriverNoteHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvFullNameHolder {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvFullNameHolder", resourceCulture);
            }
        }
        
        internal static string ConfirmOrderRecvGoodsMoney {
            get {
                return ResourceManager.GetString("ConfirmOrderRecvGoodsMoney", resourceCulture);
            }
        }
    }
}
