// Stand-in for the taxi back end: the settings an operator adds to the sync, and the member cards (detail, QR).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Controller.Card;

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

        /// <summary>
        /// The operator's console commands on settings and cards; null when the line is none of them.
        /// set KEY json: a setting sent at sync (JSON), taken by the app at its next start; set KEY alone takes it away.
        /// card phone: issues the phone's card (or shows it); unlink phone: the card no longer linked to the app;
        /// post phone money [note]: money onto (or off) the card; points phone n: points given to (or taken off) the card.
        /// </summary>
        private string OperatorCommand(string line)
        {
            var words = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
            var command = words.Length > 1 ? words[0].ToLowerInvariant() : null;
            if (command == "set")
            {
                if (words.Length < 3)
                {
                    return Settings.TryRemove(words[1], out _) ? $"setting {words[1]} taken away (the app drops it at its next start)" : $"no setting {words[1]}";
                }

                try
                {
                    Settings[words[1]] = (Newtonsoft.Json.Linq.JToken.Parse(words[2]).ToString(Formatting.None), "Json");
                }
                catch (JsonException e)
                {
                    return $"not JSON: {e.Message}";
                }

                return $"setting {words[1]} = {Settings[words[1]].Value} (the app takes it at its next start)";
            }

            if (command != "card" && command != "unlink" && command != "post" && command != "points")
            {
                return null;
            }

            var phone = State.NormalizePhone(words[1]);
            if (phone.Length < 9)
            {
                return $"not a phone: {words[1]}";
            }

            var args = words.Length > 2 ? words[2].Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            var amount = args.Length > 0 && int.TryParse(args[0], out var n) ? n : 0;
            if (command == "card")
            {
                var issued = !Cards.ContainsKey(phone);
                var card = IssueCard(phone);
                return $"card {card.Serial} of {phone} {(issued ? "issued" : "already issued")}: {card.Money} đ, {card.BonusPoint} points, {(Ledger(card).Linked ? "linked to the app" : "not linked to the app")}"
                       + (State.FindAccount(phone) == null ? " (no account with this phone yet)" : string.Empty);
            }

            if (!Cards.TryGetValue(phone, out var found))
            {
                return $"{phone} has no card (card {phone} issues one)";
            }

            switch (command)
            {
                case "unlink":
                    Ledger(found).Linked = false;
                    return $"card {found.Serial} of {phone} unlinked: the app offers to link it again";
                case "post" when amount != 0 && found.Money + amount >= 0:
                    var entry = Post(found, amount, amount > 0 ? TransactionTypeApp.ADD_TO_WALLET : TransactionTypeApp.PAYMENT, args.Length > 1 ? args[1] : amount > 0 ? "Nạp tại quầy" : "Trừ tại quầy");
                    return $"card {found.Serial} of {phone}: {amount:+#;-#} đ ({entry.Note}), balance {found.Money} đ";
                case "points" when amount != 0 && found.BonusPoint + amount >= 0:
                    lock (found)
                    {
                        found.BonusPoint += amount;
                    }

                    Post(found, 0, TransactionTypeApp.TOP_UP_DISCOUNT, amount > 0 ? "Điểm thưởng từ tổng đài" : "Tổng đài trừ điểm", amount);
                    return $"card {found.Serial} of {phone}: {amount:+#;-#} points, {found.BonusPoint} points now";
                default:
                    return command == "post" ? $"usage: post <phone> <money> [note] (the balance, {found.Money} đ, stays at 0 or more)" : $"usage: points <phone> <points> (the points, {found.BonusPoint}, stay at 0 or more)";
            }
        }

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
