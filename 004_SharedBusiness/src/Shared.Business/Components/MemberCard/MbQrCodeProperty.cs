/*
 * Holds the account number, holder name, bank name and QR code value for the member QR page. Each
 * setter stores its value through SetProperty inherited from BindableBase.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.MemberCard
{
    public class MbQrCodeProperty : BindableBase
    {
        #region == Variable ==
        private string _qrCodeValue;
        private string _name;
        private string _accountNumber;
        private string _bankName;
        #endregion == Variable ==


        #region == Property ==
        /// <summary>
        /// The page view model reads this value for the clipboard copy, the saved image's file name
        /// and the recharge link.
        /// </summary>
        public string AccountNumber
        {
            get => _accountNumber;
            set => SetProperty(ref _accountNumber, value);
        }
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }
        public string QrCodeValue
        {
            get => _qrCodeValue;
            set => SetProperty(ref _qrCodeValue, value);
        }

        public string BankName
        {
            get => _bankName;
            set => SetProperty(ref _bankName, value);
        }
        #endregion == Property ==
    }
}
