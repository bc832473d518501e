namespace Shared.Core.Resources {
    internal partial class MultiLingualStrings {
        
        internal static string UserVerifyTryOtpCodeBtn {
            get {
                return ResourceManager.GetString("UserVerifyTryOtpCodeBtn", resourceCulture);
            }
        }
        
        internal static string ValidateCardAlert {
            get {
                return ResourceManager.GetString("ValidateCardAlert", resourceCulture);
            }
        }
        
        internal static string ValidateCardError {
            get {
                return ResourceManager.GetString("ValidateCardError", resourceCulture);
            }
        }
        
        internal static string ValidateCorrectEmail {
            get {
                return ResourceManager.GetString("ValidateCorrectEmail", resourceCulture);
            }
        }
        
        internal static string ValidateCorrectPhoneNumber {
            get {
                return ResourceManager.GetString("ValidateCorrectPhoneNumber", resourceCulture);
            }
        }
        
        internal static string ValidateMemberName {
            get {
                return ResourceManager.GetString("ValidateMemberName", resourceCulture);
            }
        }
        
        internal static string ValidatePhoneNumber {
            get {
                return ResourceManager.GetString("ValidatePhoneNumber", resourceCulture);
            }
        }
        
        internal static string Vehicle {
            get {
                return ResourceManager.GetString("Vehicle", resourceCulture);
            }
        }
        
        internal static string VehicleInfoName {
            get {
                return ResourceManager.GetString("VehicleInfoName", resourceCulture);
            }
        }
        
        internal static string VehicleNo {
            get {
                return ResourceManager.GetString("VehicleNo", resourceCulture);
            }
        }
        
        internal static string VehicleNotExist {
            get {
                return ResourceManager.GetString("VehicleNotExist", resourceCulture);
            }
        }
        
        internal static string VehicleNotExistNotWallet {
            get {
                return ResourceManager.GetString("VehicleNotExistNotWallet", resourceCulture);
            }
        }
        
        internal static string VehicleOnlineFavoriteTitle {
            get {
                return ResourceManager.GetString("VehicleOnlineFavoriteTitle", resourceCulture);
            }
        }
        
        internal static string VehiclePaymentCard {
            get {
                return ResourceManager.GetString("VehiclePaymentCard", resourceCulture);
            }
        }
        
        internal static string VehiclePlate {
            get {
                return ResourceManager.GetString("VehiclePlate", resourceCulture);
            }
        }
        
        internal static string VerifiedStatus {
            get {
                return ResourceManager.GetString("VerifiedStatus", resourceCulture);
            }
        }
        
        internal static string VerifyingStatus {
            get {
                return ResourceManager.GetString("VerifyingStatus", resourceCulture);
            }
        }
        
        internal static string VerifyReferenceCode {
            get {
                return ResourceManager.GetString("VerifyReferenceCode", resourceCulture);
            }
        }
        
        internal static string VerifyReferenceCodeDescription {
            get {
                return ResourceManager.GetString("VerifyReferenceCodeDescription", resourceCulture);
            }
        }
        
        internal static string VerifyReferredCode {
            get {
                return ResourceManager.GetString("VerifyReferredCode", resourceCulture);
            }
        }
        
        internal static string VerifySucceed {
            get {
                return ResourceManager.GetString("VerifySucceed", resourceCulture);
            }
        }
        
        internal static string VersionName {
            get {
                return ResourceManager.GetString("VersionName", resourceCulture);
            }
        }
        
        internal static string VersionRequired {
            get {
                return ResourceManager.GetString("VersionRequired", resourceCulture);
            }
        }
        
        internal static string ViewCarChargesTitle {
            get {
                return ResourceManager.GetString("ViewCarChargesTitle", resourceCulture);
            }
        }
        
        internal static string ViewCarDistanceTitle {
            get {
                return ResourceManager.GetString("ViewCarDistanceTitle", resourceCulture);
            }
        }
        
        internal static string ViewCarEstimatePrice {
            get {
                return ResourceManager.GetString("ViewCarEstimatePrice", resourceCulture);
            }
        }
        
        internal static string ViewCarEstimatePriceV2 {
            get {
                return ResourceManager.GetString("ViewCarEstimatePriceV2", resourceCulture);
            }
        }
        
        internal static string ViewCarPrice {
            get {
                return ResourceManager.GetString("ViewCarPrice", resourceCulture);
            }
        }
        
        internal static string ViewCarPriceV2 {
            get {
                return ResourceManager.GetString("ViewCarPriceV2", resourceCulture);
            }
        }
        
        internal static string ViewCarPromotion {
            get {
                return ResourceManager.GetString("ViewCarPromotion", resourceCulture);
            }
        }
        
        internal static string ViewCarWaitingCancel {
            get {
                return ResourceManager.GetString("ViewCarWaitingCancel", resourceCulture);
            }
        }
        
        internal static string ViewCarWaitingCancelOrder {
            get {
                return ResourceManager.GetString("ViewCarWaitingCancelOrder", resourceCulture);
            }
        }
        
        internal static string VsdSelectCarDescription {
            get {
                return ResourceManager.GetString("VsdSelectCarDescription", resourceCulture);
            }
        }
        
        internal static string VsdTitle {
            get {
                return ResourceManager.GetString("VsdTitle", resourceCulture);
            }
        }
        
        internal static string Waiting {
            get {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }
        
        internal static string WaitingConnectedGps {
            get {
                return ResourceManager.GetString("WaitingConnectedGps", resourceCulture);
            }
        }
        
        internal static string WaitingFee {
            get {
                return ResourceManager.GetString("WaitingFee", resourceCulture);
            }
        }
        
        internal static string WaitingNotificationConnectedGps {
            get {
                return ResourceManager.GetString("WaitingNotificationConnectedGps", resourceCulture);
            }
        }
        
        internal static string WalletDashboard {
            get {
                return ResourceManager.GetString("WalletDashboard", resourceCulture);
            }
        }
        
        internal static string WalletMultiples1000VndConvert {
            get {
                return ResourceManager.GetString("WalletMultiples1000VndConvert", resourceCulture);
            }
        }
        
        internal static string WalletNotEnoughAlert {
            get {
                return ResourceManager.GetString("WalletNotEnoughAlert", resourceCulture);
            }
        }
        
        internal static string WalletNotEnoughPopupContent {
            get {
                return ResourceManager.GetString("WalletNotEnoughPopupContent", resourceCulture);
            }
        }
        
        internal static string WalletNotEnoughPopupTitle {
            get {
                return ResourceManager.GetString("WalletNotEnoughPopupTitle", resourceCulture);
            }
        }
        
        internal static string WalletNotEnoughTitle {
            get {
                return ResourceManager.GetString("WalletNotEnoughTitle", resourceCulture);
            }
        }
        
        internal static string WalletNotMoney {
            get {
                return ResourceManager.GetString("WalletNotMoney", resourceCulture);
            }
        }
        
        internal static string WalletRechargeChooseBankDescription {
            get {
                return ResourceManager.GetString("WalletRechargeChooseBankDescription", resourceCulture);
            }
        }
        
        internal static string WalletRechargeChooseBankTitle {
            get {
                return ResourceManager.GetString("WalletRechargeChooseBankTitle", resourceCulture);
            }
        }
        
        internal static string WalletRechargeChooseMoneyTitle {
            get {
                return ResourceManager.GetString("WalletRechargeChooseMoneyTitle", resourceCulture);
            }
        }
        
        internal static string WalletRechargeDialogConfirmRequired {
            get {
                return ResourceManager.GetString("WalletRechargeDialogConfirmRequired", resourceCulture);
            }
        }
        
        internal static string WalletRechargeInputMoneyTitle {
            get {
                return ResourceManager.GetString("WalletRechargeInputMoneyTitle", resourceCulture);
            }
        }
        
        internal static string WalletRechargeInstruction {
            get {
                return ResourceManager.GetString("WalletRechargeInstruction", resourceCulture);
            }
        }
        
        internal static string WalletRechargeSelectedMoneySubtitle {
            get {
                return ResourceManager.GetString("WalletRechargeSelectedMoneySubtitle", resourceCulture);
            }
        }
        
        internal static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        internal static string WelcomeTitle {
            get {
                return ResourceManager.GetString("WelcomeTitle", resourceCulture);
            }
        }
        
        internal static string WellComeTitle {
            get {
                return ResourceManager.GetString("WellComeTitle", resourceCulture);
            }
        }
        
        internal static string WhereLocation {
            get {
                return ResourceManager.GetString("WhereLocation", resourceCulture);
            }
        }
        
        internal static string WhereToGo {
            get {
                return ResourceManager.GetString("WhereToGo", resourceCulture);
            }
        }
        
        internal static string WorkLeaveDateTimeLtCurrentDate {
            get {
                return ResourceManager.GetString("WorkLeaveDateTimeLtCurrentDate", resourceCulture);
            }
        }
        
        internal static string WrongOTP {
            get {
                return ResourceManager.GetString("WrongOTP", resourceCulture);
            }
        }
        
        internal static string WrongReferenceCode {
            get {
                return ResourceManager.GetString("WrongReferenceCode", resourceCulture);
            }
        }
        
        internal static string YouDontHaveAccount {
            get {
                return ResourceManager.GetString("YouDontHaveAccount", resourceCulture);
            }
        }
        
        internal static string YourRefCode {
            get {
                return ResourceManager.GetString("YourRefCode", resourceCulture);
            }
        }
    }
}
