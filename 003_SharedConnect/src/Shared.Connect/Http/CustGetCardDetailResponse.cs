/*
 * Returns a card lookup made of a Status code and a message, one MemberCardModel with the card's
 * details, and a list of HistoryPaymentCard entries. MemberCardModel and HistoryPaymentCard tag
 * every property with PropertyIndex, while SummaryInfoModel carries no attributes at all.
 * MemberCardModel keeps its summary as a plain string in SummaryInfo, not as a SummaryInfoModel
 * instance.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CustGetCardDetailResponse
    {
        [PropertyIndex(Index = 0)]
        //trang thai tra ve
        // -1 lỗi
        // 0 không tìm được thẻ theo số serial
        // 1  tìm được thẻ
        public int Status { get; set; }

        [PropertyIndex(Index = 1)]
        public string Message { get; set; }

        [PropertyIndex(Index = 2)]
        public MemberCardModel CardDetail { get; set; }

        [PropertyIndex(Index = 3)]
        public List<HistoryPaymentCard> CardHistories { get; set; }
    }

    /// <summary>
    /// Describes one card, tagged PropertyIndex 0 through 14. It holds card, contract, company and
    /// partner ids, the partner name and serial, an expiry held as a long, the payment method, two
    /// money amounts, a usage count, a QR code, the mobile and a summary string.
    /// </summary>
    public class MemberCardModel
    {
        [PropertyIndex(Index = 0)]
        public int CardId { get; set; }

        [PropertyIndex(Index = 1)]
        public int ContractId { get; set; }

        [PropertyIndex(Index = 2)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 3)]
        public string PartnerName { get; set; }

        [PropertyIndex(Index = 4)]
        public string Serial { get; set; }

        [PropertyIndex(Index = 5)]
        public long ExpireDate { get; set; }

        [PropertyIndex(Index = 6)]
        public int PaidMethod { get; set; } //0 trả sau 1 trả trước

        [PropertyIndex(Index = 7)]
        public int Money { get; set; }

        [PropertyIndex(Index = 8)]
        public int CurrentMoney { get; set; }

        [PropertyIndex(Index = 9)]
        public string Note { get; set; }

        [PropertyIndex(Index = 10)]
        public int TimeUsed { get; set; }

        [PropertyIndex(Index = 11)]
        public string QRCode { get; set; }

        [PropertyIndex(Index = 12)]
        public string Mobile { get; set; }

        [PropertyIndex(Index = 13)]
        public int PartnerId { get; set; }

        [PropertyIndex(Index = 14)] public string SummaryInfo { get; set; }
    }
    /// <summary>
    /// Has no PropertyIndex tags, unlike its neighbours. It repeats the serial, partner and
    /// current-money fields that MemberCardModel also holds.
    /// </summary>
    public class SummaryInfoModel
    {
        public string Serial { get; set; }

        public int IsRalririx { get; set; }

        public int PartnerId { get; set; }

        public string PartnerName { get; set; }

        public int CurrentMoney { get; set; }
    }

    /// <summary>
    /// Describes one history entry for the card, tagged PropertyIndex 0 through 7: amount, note,
    /// time as a long, driver name, vehicle plate, status, total money and a paid flag.
    /// </summary>
    public class HistoryPaymentCard
    {
        [PropertyIndex(Index = 0)]
        public int Money { get; set; }

        [PropertyIndex(Index = 1)]
        public string Note { get; set; }

        [PropertyIndex(Index = 2)]
        public long Time { get; set; }

        [PropertyIndex(Index = 3)]
        public string DriverName { get; set; }

        [PropertyIndex(Index = 4)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 5)]
        public int Status { get; set; }

        [PropertyIndex(Index = 6)]
        public int TotalMoney { get; set; }
        [PropertyIndex(Index = 7)]
        public bool Paid { get; set; }
    }
}
