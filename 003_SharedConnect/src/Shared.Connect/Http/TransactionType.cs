/*
 * Transaction kinds whose Description attributes hold display labels; values 4 and 5 are skipped,
 * and Debit, Credit and DebitPointConvert reuse Paid, Topup and Exchange.
 */
using System.ComponentModel;

namespace Shared.Connect.Http
{
    public enum TransactionType
    {
        [Description("Thanh toán")] Paid = 1,
        [Description("Nạp tiền")] Topup = 2,
        [Description("Đổi điểm")] Exchange = 3,
        [Description("Tặng tiền")] GiftMoney = 6,
        [Description("Thêm tiền khuyến mại từ tặng tiền")] UpdateGiftMoney = 7,
        Debit = Paid,
        Credit = Topup,
        DebitPointConvert = Exchange
    }
}
