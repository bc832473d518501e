// Stand-in for the taxi back end: what a member card holds beside its balance (PIN, history, points exchanged, link to the app),
// its registration by one-time code, gifts between cards, points exchanged for money and a trip paid by card from the driver's QR code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http;

namespace TaxiServer
{
    public class CardEntry
    {
        public int Id { get; set; }

        public int Money { get; set; }

        public int NewMoney { get; set; }

        public int Point { get; set; }

        /// <summary>
        /// The card's points after this entry, and the trip it paid (if any).
        /// </summary>
        public int NewPoint { get; set; }

        public string BookId { get; set; }

        public TransactionTypeApp Type { get; set; }

        public string Note { get; set; }

        public DateTime Created { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// A card's PIN, its history (newest first) and whether the app of its phone is linked to it.
    /// </summary>
    public class CardLedger
    {
        public string Pin { get; set; } = "0000";

        public bool Linked { get; set; } = true;

        public List<CardEntry> History { get; } = new List<CardEntry>();
    }

    public partial class Server
    {
        /// <summary>
        /// Money for one point when points are exchanged, and the fewest points taken.
        /// </summary>
        public const int PointValue = 10, MinimumPoints = 100;

        public ConcurrentDictionary<string, CardLedger> Ledgers { get; } = new ConcurrentDictionary<string, CardLedger>();

        /// <summary>
        /// Amounts paid by card, by trip.
        /// </summary>
        public ConcurrentDictionary<string, int> TripPayments { get; } = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Card registrations waiting for their one-time code, by phone.
        /// </summary>
        private readonly ConcurrentDictionary<string, (string Code, string Name, string Email)> _cardCodes = new ConcurrentDictionary<string, (string, string, string)>();

        /// <summary>
        /// The one-time code sent for the phone's card registration, null when none waits.
        /// </summary>
        public string CardCode(string phone) => _cardCodes.TryGetValue(State.NormalizePhone(phone), out var pending) ? pending.Code : null;

        public CardLedger Ledger(MemberCard card) => Ledgers.GetOrAdd(card.Serial, _ => new CardLedger());

        /// <summary>
        /// Moves money onto (or off) the card and writes it in the card's history.
        /// </summary>
        public CardEntry Post(MemberCard card, int money, TransactionTypeApp type, string note, int point = 0)
        {
            lock (card)
            {
                card.Money += money;
                var entry = new CardEntry { Id = (int)State.NextId(), Money = money, NewMoney = card.Money, Point = point, NewPoint = card.BonusPoint, Type = type, Note = note };
                Ledger(card).History.Insert(0, entry);
                return entry;
            }
        }

        private MemberCard CardBySerial(string serial, string phone = null) =>
            Cards.Values.FirstOrDefault(k => k.Serial == serial && (phone == null || k.Phone == State.NormalizePhone(phone)));

        private void RegisterCard()
        {
            var detail = _methods["CustGetCardDetailV7"];
            On("CustGetCardDetailV7", c =>
            {
                var card = Card(c.Str("Mobile"));
                return card != null && !Ledger(card).Linked
                    ? new { Status = CardPaymentStatus.CardNotAssociateWithApp, Message = "Thẻ chưa liên kết với ứng dụng", CardDetails = new List<object> { CardModel(card) } }
                    : detail(c);
            });
            On("CustGetRewardDetail", c =>
            {
                var card = Card(c.Str("Username"));
                var size = c.Int("PageSize") > 0 ? c.Int("PageSize") : 100;
                var moves = card == null ? new List<CardEntry>() : Ledger(card).History.Where(e => e.Point != 0).Skip((Math.Max(1, c.Int("Page")) - 1) * size).Take(size).ToList();
                return new { CurrentPoints = card?.BonusPoint ?? 0, BonusPointDetails = moves.Select(e => PointMove(card, e)).ToList() };
            });
            On("GetCardHistoryV2", CardHistory);
            On("GetCardHistory", CardHistory);
            On("ChangeCardPin", c =>
            {
                var card = CardBySerial(c.Str("Serial"), c.Str("UserName"));
                var pin = c.Str("NewPin") ?? string.Empty;
                if (card == null || pin.Length < 4 || !pin.All(char.IsDigit))
                {
                    return new { Status = card == null ? CardPaymentStatus.CardNotExist : CardPaymentStatus.Reject, Message = card == null ? "Không tìm thấy thẻ" : "Mã PIN không hợp lệ" };
                }

                Ledger(card).Pin = pin;
                return new { Status = CardPaymentStatus.Success };
            });

            RegisterCardLink();
            RegisterCardMoney();
        }

        private object CardHistory(Call c)
        {
            var card = CardBySerial(c.Str("Serial"), c.Str("Mobile")) ?? Card(c.Str("Mobile"));
            if (card == null)
            {
                return new { Status = CardPaymentStatus.CardNotExist, Message = "Không tìm thấy thẻ" };
            }

            var size = Math.Max(1, c.Int("PageSize"));
            var page = Ledger(card).History.Where(e => e.Money != 0).Skip((Math.Max(1, c.Int("PageNumber")) - 1) * size).Take(size);
            return new
            {
                Status = CardPaymentStatus.Success,
                Models = page.Select(e => new { e.Money, e.Note, CreatedDate = new DateTimeOffset(e.Created).ToUnixTimeSeconds(), Status = e.Type, e.NewMoney, Paid = true, HistoryId = e.Id, e.Point }).ToList(),
            };
        }

        /// <summary>
        /// One movement of the card's points (BonusPointModel): points earned by a trip paid, with its addresses, or given; points exchanged.
        /// </summary>
        private object PointMove(MemberCard card, CardEntry e)
        {
            var trip = e.BookId != null && State.Trips.TryGetValue(e.BookId, out var t) ? t : null;
            return new
            {
                BonusPointId = e.Id, Username = card.Phone, e.BookId, SentTime = new DateTimeOffset(e.Created).ToUnixTimeSeconds(),
                FromAddress = trip?.From.FormattedAddress, ToAddress = trip?.To?.FormattedAddress, BonusPoint = Math.Abs(e.Point),
                RewardType = e.Point > 0 ? RewardType.Increase : RewardType.ExchangePointToMoney, Description = e.Note, e.NewPoint,
            };
        }

        /// <summary>
        /// A new card by one-time code (RegisterMemberCard, ValidateCardByOtp) and linking the app to a card the operator issued (AssociateAppToCard).
        /// </summary>
        private void RegisterCardLink()
        {
            On("RegisterMemberCard", c =>
            {
                var phone = State.NormalizePhone(c.Str("PhoneNumber"));
                if (State.FindAccount(phone) == null || Card(phone) != null)
                {
                    return new Fail(State.FindAccount(phone) == null ? "Không tìm thấy tài khoản" : "Số điện thoại đã có thẻ thành viên");
                }

                var code = Random.Shared.Next(0, 1000000).ToString("000000");
                _cardCodes[phone] = (code, c.Str("MemberName"), c.Str("Email"));
                Log($"*** card one-time code for {phone}: {code}");
                return new { OtpTimeOut = 120, CardType = "Thẻ trả trước", CardClass = "Thành viên", CustomerName = c.Str("MemberName"), ConfirmMethod = "SMS", AuthenType = OtpVerification.ByOtp };
            });
            On("ValidateCardByOtp", c =>
            {
                var phone = State.NormalizePhone(c.Str("PhoneNumber"));
                if (!_cardCodes.TryGetValue(phone, out var pending) || pending.Code != c.Str("OTP")?.Trim() || !_cardCodes.TryRemove(phone, out _))
                {
                    return new { Status = false };
                }

                var account = State.FindAccount(phone);
                account.Name = pending.Name ?? account.Name;
                account.Email = pending.Email ?? account.Email;
                Ledger(IssueCard(phone)).Linked = true;
                return new { Status = true };
            });
            On("AssociateAppToCard", c =>
            {
                var card = CardBySerial(c.Str("Serial"), c.Str("Mobile"));
                if (card == null)
                {
                    return new { Status = CardPaymentStatus.CardNotExist, Message = "Không tìm thấy thẻ" };
                }

                Ledger(card).Linked = c.Request["IsAssociateToCard"]?.ToObject<bool?>() ?? true;
                return new { Status = CardPaymentStatus.Success, Message = "Đã liên kết thẻ", AssociateCard = CardModel(card) };
            });
        }

        /// <summary>
        /// Gifts between cards, points exchanged for money, member perks and a trip paid by card.
        /// </summary>
        private void RegisterCardMoney()
        {
            On("ValidateCardToGiftCust", c =>
            {
                var card = Card(c.Str("Mobile"));
                if (card == null || !Ledger(card).Linked || card.Phone == State.NormalizePhone(c.Str("UserName")))
                {
                    return new { Status = CardPaymentStatus.CardNotExist, Message = "Người nhận không có thẻ thành viên" };
                }

                return new { Status = CardPaymentStatus.Success, card.Serial, Mobile = card.Phone, CustomerName = State.FindAccount(card.Phone)?.Name };
            });
            On("PayCardToGiftCust", c =>
            {
                var from = Card(c.Str("Mobile"));
                var to = CardBySerial(c.Str("DestinateSerial"), c.Str("DestinateMobile"));
                var amount = c.Int("Amount");
                if (from == null || to == null || to == from || amount <= 0 || from.Money < amount)
                {
                    return new { Success = false, Message = from != null && from.Money < amount ? "Số dư thẻ không đủ" : "Không chuyển được tiền" };
                }

                Post(from, -amount, TransactionTypeApp.GIFT_MONEY, $"Tặng {to.Phone}: {c.Str("Note")}");
                Post(to, amount, TransactionTypeApp.RECEIVE_GIFT_MONEY, $"Nhận từ {from.Phone}: {c.Str("Note")}");
                return new { Success = true };
            });
            On("ExchangeGetPointInfo", c =>
            {
                var card = Card(c.Str("PhoneNumber"));
                return card == null ? new Fail("Bạn chưa có thẻ thành viên") : new
                {
                    CurrentPoints = card.BonusPoint,
                    Content = $"1 điểm = {PointValue}đ, đổi từ {MinimumPoints} điểm",
                    ExchangePoint = MinimumPoints,
                    ExchangeMoney = MinimumPoints * PointValue,
                    Ratio = (double)PointValue,
                    PointToMoneys = new[] { 100, 500, 1000 }.Select(p => new { Point = p, Money = p * PointValue }).ToList(),
                    MinimumPoint = MinimumPoints,
                };
            });
            On("ExchangePointToMoney", c =>
            {
                var card = Card(c.Str("PhoneNumber"));
                var points = c.Int("ExchangePoint");
                if (card == null || points < MinimumPoints || points > card.BonusPoint)
                {
                    return new { Status = card == null ? ExchangeStatus.NotActive : points < MinimumPoints ? ExchangeStatus.MinPoint : ExchangeStatus.Fail, Message = "Không đổi được điểm", NewReward = card?.BonusPoint ?? 0 };
                }

                card.BonusPoint -= points;
                Post(card, points * PointValue, TransactionTypeApp.EXCHANGE_POINT, $"Đổi {points} điểm", -points);
                return new { Status = ExchangeStatus.Success, NewReward = card.BonusPoint, NewMoney = card.Money };
            });
            On("ExchangePointHistory", c =>
            {
                var card = Card(c.Str("Mobile"));
                return new
                {
                    CurrentPoint = card?.BonusPoint ?? 0,
                    PointExchangeHistories = card == null ? null : Ledger(card).History.Where(e => e.Point != 0)
                        .Select(e => new { e.Id, e.Point, DateTime = new DateTimeOffset(e.Created).ToUnixTimeSeconds(), e.Note }).ToList(),
                };
            });
            On("GetMembershipPerk", c =>
            {
                var card = Card(c.Str("PhoneNumber"));
                var perks = new[] { ($"Tích 1 điểm mỗi 1.000đ đi xe", 1), ("Đổi điểm lấy tiền vào thẻ", 1), ("Ưu tiên điều xe giờ cao điểm", 2) };
                return new { Models = perks.Where(p => card != null && Rank(card) >= p.Item2).Select(p => new { Icon = "\uf005", Text = p.Item1, Url = $"{HttpUrl}/perks" }).ToList() };
            });

            object CheckTrip(Call c, double total)
            {
                var card = CardBySerial(c.Str("Serial"), c.Str("Mobile"));
                var message = card == null ? "Không tìm thấy thẻ"
                    : !State.Trips.ContainsKey(c.Str("BookId") ?? string.Empty) ? "Không tìm thấy chuyến đi"
                    : TripPayments.ContainsKey(c.Str("BookId")) ? "Chuyến đi đã được thanh toán"
                    : card.Money < total ? "Số dư thẻ không đủ" : null;
                return new
                {
                    Status = message == null ? CardPaymentStatus.Valid : card == null ? CardPaymentStatus.CardNotExist : CardPaymentStatus.Reject,
                    Message = message,
                    card?.CardId,
                    PartnerName = State.Companies[0].Name,
                    CustomerName = card == null ? null : State.FindAccount(card.Phone)?.Name,
                    card?.Serial,
                    ExpireDate = card == null ? 0 : new DateTimeOffset(card.Expire).ToUnixTimeSeconds(),
                    card?.Money,
                    CurrentMoney = card == null ? 0 : card.Money + card.BonusMoney,
                    Mobile = card?.Phone,
                };
            }

            On("QrScannerForPayment", c => CheckTrip(c, c.Dbl("TotalMoney")));
            On("ValidateTripByCustomerPayment", c => CheckTrip(c, c.Dbl("Money")));
            On("PayForCustomerTrip", c =>
            {
                var card = CardBySerial(c.Str("Serial"));
                var bookId = c.Str("BookId") ?? string.Empty;
                var total = (int)Math.Round(c.Dbl("TotalMoney"));
                var status = card == null ? PaidByCardStatus.CardNotExists
                    : !State.Trips.ContainsKey(bookId) || TripPayments.ContainsKey(bookId) ? PaidByCardStatus.BookNotExists
                    : total <= 0 || card.Money < total ? PaidByCardStatus.NotEnoughMoney : PaidByCardStatus.Success;
                if (status == PaidByCardStatus.Success && TripPayments.TryAdd(bookId, total))
                {
                    card.BonusPoint += total / 1000;
                    Post(card, -total, TransactionTypeApp.PAYMENT, $"Chuyến {bookId} {c.Str("Note")}".Trim(), total / 1000).BookId = bookId;
                }

                return new { Status = status, Message = status == PaidByCardStatus.Success ? null : "Không thanh toán được chuyến đi" };
            });
        }
    }
}
