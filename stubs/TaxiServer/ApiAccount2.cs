// Stand-in for the taxi back end: the settings an operator adds to the sync, and the member cards (detail, QR).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace TaxiServer
{
    public class MemberCard
    {
        public int CardId { get; set; }

        public string Serial { get; set; }

        public string Phone { get; set; }

        public int Money { get; set; }

        public int BonusMoney { get; set; }

        public int BonusPoint { get; set; }

        public DateTime Expire { get; set; } = DateTime.Today.AddYears(2);

        /// <summary>
        /// CardPaidMethod by name: Prepaid, Postpaid, Credit or Save (a card topped up by bank transfer).
        /// </summary>
        public string PaidMethod { get; set; } = "Prepaid";

        /// <summary>
        /// The bank account number that tops this card up.
        /// </summary>
        public string VirtualAccount => "9600" + CardId.ToString("00000000");
    }

    public partial class Server
    {
        /// <summary>
        /// Settings sent at sync beside the built-in ones (key: value and its type); a change reaches the app at its next start.
        /// </summary>
        public ConcurrentDictionary<string, (string Value, string Type)> Settings { get; } = new ConcurrentDictionary<string, (string Value, string Type)>();

        /// <summary>
        /// Member cards by phone.
        /// </summary>
        public ConcurrentDictionary<string, MemberCard> Cards { get; } = new ConcurrentDictionary<string, MemberCard>();

        /// <summary>
        /// The phone's member card, issued on first call.
        /// </summary>
        public MemberCard IssueCard(string phone)
        {
            var key = State.NormalizePhone(phone);
            return Cards.GetOrAdd(key, k =>
            {
                var id = (int)State.NextId();
                return new MemberCard { CardId = id, Serial = "FNC" + id.ToString("000000"), Phone = k };
            });
        }

        private void RegisterAccount2()
        {
            On("CustGetCardDetailV7", c =>
            {
                var card = Card(c.Str("Mobile"));
                var config = Settings.TryGetValue("MENU_MEMBERCARD_BONUSPOINT", out var s) ? JsonConvert.DeserializeObject(s.Value) : null;
                return new
                {
                    Status = CardStatus(card),
                    Message = card == null ? "Bạn chưa có thẻ thành viên" : null,
                    AssociateCard = card == null ? null : CardModel(card),
                    CardDetails = card == null ? new List<object>() : new List<object> { CardModel(card) },
                    Config = config,
                };
            });
            On("CustGetTopUpCardInfo", c =>
            {
                var card = Card(c.Str("Mobile"));
                if (card == null || card.CardId != c.Int("CardId"))
                {
                    return new { Status = Enums.Value("CardPaymentStatus", "CardNotExist"), Message = "Không tìm thấy thẻ" };
                }

                var name = State.FindAccount(card.Phone)?.Name;
                return new
                {
                    Status = CardStatus(card),
                    Name = name,
                    VaId = card.VirtualAccount,
                    BankName = TopUpBank,
                    QrCodeValue = $"bank={TopUpBank};account={card.VirtualAccount};name={name};note=NAP {card.Serial}",
                };
            });
            On("GetCardDetailV2", c =>
            {
                var card = Card(c.Str("Mobile"));
                return new
                {
                    Status = CardStatus(card),
                    CardDetail = card == null ? null : new { card.CardId, CompanyId = State.Companies[0].Id, QRCode = QrLink(card), Mobile = card.Phone, SummaryInfo = card.Serial, card.BonusPoint, MemberRankEnum = Rank(card) },
                };
            });
        }

        private const string TopUpBank = "MB Bank";

        private IEnumerable<object> OperatorSettings() => Settings.Select(s => Setting(s.Key, s.Value.Value, s.Value.Type));

        /// <summary>
        /// The settings' version: changes whenever the settings do, so that the app takes them again.
        /// </summary>
        private static int SettingsVersion(IEnumerable<object> settings) =>
            1 + (int)(JsonConvert.SerializeObject(settings).Aggregate(2166136261u, (h, ch) => (h ^ ch) * 16777619u) % 1000000000u);

        private MemberCard Card(string phone) =>
            phone != null && State.FindAccount(phone) != null && Cards.TryGetValue(State.NormalizePhone(phone), out var card) ? card : null;

        private static int CardStatus(MemberCard card) =>
            card == null ? Enums.Value("CardPaymentStatus", "CardNotExist")
            : card.Expire < DateTime.Today ? Enums.Value("CardPaymentStatus", "CardInvalidDate")
            : Enums.Value("CardPaymentStatus", "Success");

        private static int Rank(MemberCard card) => card.BonusPoint >= 1000 ? 2 : 1;

        private string QrLink(MemberCard card) => $"{HttpUrl}/card/info?serial={card.Serial}";

        private object CardModel(MemberCard card)
        {
            var account = State.FindAccount(card.Phone);
            return new
            {
                card.CardId,
                CompanyId = State.Companies[0].Id,
                PartnerName = State.Companies[0].Name,
                card.Serial,
                ExpireDate = new DateTimeOffset(card.Expire).ToUnixTimeSeconds(),
                card.Money,
                card.BonusMoney,
                CurrentMoney = card.Money + card.BonusMoney,
                QRCode = QrLink(card),
                Mobile = card.Phone,
                MemberRankEnum = Rank(card),
                CardOwnerName = account?.Name,
                PaidMethod = Enums.Value("CardPaidMethod", card.PaidMethod),
                Email = account?.Email,
            };
        }
    }
}
