/*
 * Turns one HistoryPayment record into display fields for a wallet history card. Amounts, note,
 * currency and type are copied, the timestamp becomes separate time and date strings, and the
 * transaction type picks the sign, color and label shown.
 */
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http;
using Shared.Core.Extender;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    public partial class GalteTixHistoryPaymentCardViewModel : ViewViewModel<HistoryPayment>
    {
        public double TotalMoney { get; set; }
        public double MoneyTransaction { get; set; }
        public double MoneyDiscount { get; set; }
        public string PaymentTime { get; set; }
        public string PaymentDate { get; set; }
        public string Note { get; set; }
        public TransactionType TransactionType { get; set; }
        public string StrStatus { get; set; }
        public string IconStatus { get; set; }
        public string CurrencyCode { get; set; }

        public GalteTixHistoryPaymentCardViewModel(HistoryPayment model) : base(null, 500)
        {
            TotalMoney = model.TotalMoney;
            MoneyTransaction = model.Money;
            MoneyDiscount = model.MoneyDiscount;
            Note = model.Note;
            CurrencyCode = model.CurrencyCode;
            TransactionType = model.TransactionType;
            // Both strings come from the same timestamp. In these custom formats, ':' and '/' are
            // replaced by the current culture's time and date separators.
            PaymentTime = model.Time.Second2DateTime().ToString("HH:mm");
            PaymentDate = model.Time.Second2DateTime().ToString("dd/MM/yyyy");
            // Only Debit, DebitPointConvert and Credit set IconStatus, ColorStatus and StrStatus.
            // Any other type leaves them unset and keeps the model's CurrencyCode.
            switch (TransactionType)
            {
                case TransactionType.Debit:
                    IconStatus = "-";
                    ColorStatus = Shared.Core.Resources.Colors.Second;
                    StrStatus = Shared.Core.Resources.Strings.Payment;
                    // Each handled type replaces the currency copied from the model with "VND".
                    CurrencyCode = "VND";
                    break;
                // A point conversion is shown with a plus sign and the same green as a credit,
                // even though it is a debit type.
                case TransactionType.DebitPointConvert:
                    IconStatus = "+";
                    ColorStatus = Shared.Business.Resources.Colors.LightGreen;
                    StrStatus = Shared.Core.Resources.Strings.ExchangePointTitle;
                    CurrencyCode = "VND";
                    break;
                case TransactionType.Credit:
                    IconStatus = "+";
                    ColorStatus = Shared.Business.Resources.Colors.LightGreen;
                    StrStatus = Shared.Core.Resources.Strings.RechargeWallet;
                    CurrencyCode = "VND";
                    break;
                default:
                    break;
            }
        }
    }
}
