// Stand-in for the taxi back end: what it keeps in memory (accounts, codes, trips, promotions, news, addresses, wallet).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Tcp.Writer;

namespace TaxiServer
{
    public class Account
    {
        public long Id { get; set; }

        public string Phone { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Address { get; set; }

        public int Gender { get; set; }

        public long DateOfBirth { get; set; }

        /// <summary>
        /// Password the app chose at validation; the TCP login checks it.
        /// </summary>
        public string Password { get; set; }

        public string RandomKey { get; set; }

        public string RefId { get; set; }

        /// <summary>
        /// Referral code the user entered (someone else's RefId).
        /// </summary>
        public string ReferCode { get; set; }

        /// <summary>
        /// ReferCodeStatus of that code by name, as its owner confirmed or rejected it.
        /// </summary>
        public string ReferCodeStatus { get; set; } = "Verifying";

        public bool IsValidated { get; set; }

        public bool IsDeleted { get; set; }

        public long Balance { get; set; }

        public List<FavouriteAddress> Favourites { get; } = new List<FavouriteAddress>();

        public List<string> UsedSaleOffCodes { get; } = new List<string>();

        public DateTime Created { get; set; } = DateTime.Now;

        public Schedule Schedule { get; set; }
    }

    public class FavouriteAddress
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public int Type { get; set; }
    }

    public class SaleOff
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public int Percent { get; set; }

        public int MaxMoney { get; set; }

        public int Money { get; set; }

        public DateTime From { get; set; }

        public DateTime To { get; set; }

        public int Discount(int price) => Math.Min(price, Percent > 0 ? Math.Min(price * Percent / 100, MaxMoney > 0 ? MaxMoney : int.MaxValue) : Money);
    }

    public class NewsItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public DateTime Date { get; set; }

        public bool IsPopup { get; set; }
    }

    public class VehicleTypeInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int Seat { get; set; }

        public int OpenPrice { get; set; }

        public int PricePerKm { get; set; }

        /// <summary>
        /// Price of a trip: the opening price covers the first kilometre, then per kilometre, rounded to 1000.
        /// </summary>
        public int Price(double km) => (int)Math.Round((OpenPrice + Math.Max(0, km - 1) * PricePerKm) / 1000.0) * 1000;
    }

    public class Company
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public double Lat { get; set; }

        public double Lng { get; set; }
    }

    public class State
    {
        private long _lastId = 1000;
        private readonly object _lock = new object();

        public ConcurrentDictionary<string, Account> Accounts { get; } = new ConcurrentDictionary<string, Account>();

        public ConcurrentDictionary<string, string> Codes { get; } = new ConcurrentDictionary<string, string>();

        public ConcurrentDictionary<string, Trip> Trips { get; } = new ConcurrentDictionary<string, Trip>();

        public Account LastAccount { get; set; }

        public List<Company> Companies { get; } = new List<Company>
        {
            new Company { Id = 1, Name = "FenriNex Taxi", Phone = "19001000", Address = "1 Tràng Tiền, Hoàn Kiếm, Hà Nội", Lat = 21.0245, Lng = 105.8570 },
            new Company { Id = 2, Name = "Sao Xanh Taxi", Phone = "19002000", Address = "20 Lê Lợi, Quận 1, TP Hồ Chí Minh", Lat = 10.7743, Lng = 106.7009 },
        };

        public List<VehicleTypeInfo> VehicleTypes { get; } = new List<VehicleTypeInfo>
        {
            new VehicleTypeInfo { Id = 1, Name = "Taxi 4 chỗ", Seat = 4, OpenPrice = 12000, PricePerKm = 14500 },
            new VehicleTypeInfo { Id = 2, Name = "Taxi 7 chỗ", Seat = 7, OpenPrice = 14000, PricePerKm = 16500 },
            new VehicleTypeInfo { Id = 3, Name = "Xe điện", Seat = 4, OpenPrice = 10000, PricePerKm = 12000 },
        };

        public List<SaleOff> SaleOffs { get; } = new List<SaleOff>
        {
            new SaleOff { Id = 1, Code = "CHAOBAN", Title = "Giảm 20% chuyến đầu", Description = "Giảm 20% tối đa 30.000đ cho chuyến đi đầu tiên.", Percent = 20, MaxMoney = 30000, From = DateTime.Today.AddDays(-10), To = DateTime.Today.AddDays(30) },
            new SaleOff { Id = 2, Code = "CUOITUAN", Title = "Cuối tuần giảm 15.000đ", Description = "Giảm 15.000đ cho mỗi chuyến đi.", Money = 15000, From = DateTime.Today.AddDays(-3), To = DateTime.Today.AddDays(14) },
        };

        public List<NewsItem> News { get; } = new List<NewsItem>
        {
            new NewsItem { Id = 1, Title = "Chào mừng đến với FenriNex", Content = "Đặt xe nhanh, giá minh bạch, tài xế thân thiện.", Date = DateTime.Today.AddDays(-2), IsPopup = true },
            new NewsItem { Id = 2, Title = "Thanh toán bằng ví", Content = "Nạp tiền vào ví để thanh toán chuyến đi không cần tiền mặt.", Date = DateTime.Today.AddDays(-1) },
        };

        public List<string> CancelReasons { get; } = new List<string>
        {
            "Tài xế đến quá lâu", "Tôi muốn đổi điểm đón", "Tôi không còn nhu cầu", "Tôi đặt nhầm",
        };

        public long NextId()
        {
            lock (_lock)
            {
                return ++_lastId;
            }
        }

        public static string NormalizePhone(string phone)
        {
            var digits = new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
            if (digits.StartsWith("84") && digits.Length > 9)
            {
                digits = "0" + digits.Substring(2);
            }

            return digits.Length > 0 && digits[0] != '0' ? "0" + digits : digits;
        }

        public Account FindAccount(string phone)
        {
            return phone != null && Accounts.TryGetValue(NormalizePhone(phone), out var account) && !account.IsDeleted ? account : null;
        }

        public Account GetOrAddAccount(string phone)
        {
            var key = NormalizePhone(phone);
            var account = Accounts.GetOrAdd(key, k => new Account { Id = NextId(), Phone = k, RefId = "FN" + k.Substring(Math.Max(0, k.Length - 6)) });
            account.IsDeleted = false;
            return account;
        }

        /// <summary>
        /// A new one-time code for the phone, printed so that the user can type it.
        /// </summary>
        public string NewCode(Server server, string phone)
        {
            var code = Random.Shared.Next(0, 10000).ToString("0000");
            Codes[NormalizePhone(phone)] = code;
            server.Log($"*** one-time code for {NormalizePhone(phone)}: {code}");
            return code;
        }

        public string LastCode(string phone) => Codes.TryGetValue(NormalizePhone(phone), out var code) ? code : null;

        public bool CheckCode(string phone, string code)
        {
            return !string.IsNullOrWhiteSpace(code) && LastCode(phone) == code.Trim();
        }

        public VehicleTypeInfo VehicleType(int id) => VehicleTypes.FirstOrDefault(v => v.Id == id) ?? VehicleTypes[0];

        public Company Company(int id) => Companies.FirstOrDefault(c => c.Id == id) ?? Companies[0];

        public SaleOff FindSaleOff(string code) =>
            string.IsNullOrWhiteSpace(code) ? null : SaleOffs.FirstOrDefault(s => s.Code.Equals(code.Trim(), StringComparison.OrdinalIgnoreCase) && s.To >= DateTime.Now);

        /// <summary>
        /// The money the code takes off the price (0 without a valid code): a trip's, a multi-trip order's, a schedule's.
        /// </summary>
        public int Discount(string code, int price) => FindSaleOff(code)?.Discount(price) ?? 0;

        public Trip NewTrip(Server server, string phone, InitBookMessage1209 init)
        {
            if (FindAccount(phone)?.UsedSaleOffCodes.Contains(FindSaleOff(init.Promotion)?.Code) == true)
            {
                init.Promotion = null;
            }

            var trip = new Trip(server, this, phone, init);
            Trips[trip.BookId] = trip;
            return trip;
        }

        /// <summary>
        /// The phone's trip by id, else its latest one that is not over (or the latest at all when asked).
        /// </summary>
        public Trip CurrentTrip(string phone, string bookId, bool evenOver = false)
        {
            if (!string.IsNullOrWhiteSpace(bookId) && Trips.TryGetValue(bookId, out var trip))
            {
                return trip;
            }

            return Trips.Values.Where(t => t.Phone == phone && (evenOver || !t.IsOver)).OrderByDescending(t => t.Created).FirstOrDefault();
        }

        public IEnumerable<Trip> History(string phone) => Trips.Values.Where(t => t.Phone == phone).OrderByDescending(t => t.Created);

        public void Detach(TcpSession session)
        {
            foreach (var trip in Trips.Values.Where(t => t.Session == session))
            {
                trip.Attach(null);
            }
        }

        public void StopTrips()
        {
            foreach (var trip in Trips.Values)
            {
                trip.Stop();
            }
        }

        /// <summary>
        /// Great-circle distance in kilometres (the app's own SphericalUtil, which answers metres).
        /// </summary>
        public static double Haversine(double lat1, double lng1, double lat2, double lng2) =>
            Shared.Core.MapUtils.SphericalUtil.ComputeDistanceBetween(lat1, lng1, lat2, lng2) / 1000;
    }
}
