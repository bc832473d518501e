// Stand-in for the taxi back end: a scheduled booking of an account, as BookingSchedule makes it and PopupNewsV3 carries it (BookScheduleSync).
using System;

namespace TaxiServer
{
    /// <summary>
    /// A booking for a later time: its points, vehicle type and company, and the driver once one is assigned.
    /// </summary>
    public class Schedule
    {
        public string BookId { get; } = Guid.NewGuid().ToString();

        public DateTime Start { get; set; }

        public int CompanyId { get; set; }

        public int VehicleTypeId { get; set; }

        public (string Name, string Address, double Lat, double Lng) From { get; set; }

        public (string Name, string Address, double Lat, double Lng) To { get; set; }

        public string Note { get; set; }

        public string SaleCode { get; set; }

        public Driver Driver { get; set; }
    }

    public partial class Server
    {
        /// <summary>
        /// BookingSchedule: the account's booking for a later time, one at a time (Existed while it holds one).
        /// </summary>
        private void RegisterSchedule()
        {
            (string Name, string Address, double Lat, double Lng) Point(Call c, string name) =>
                (c.Str(name + ".Name"), c.Str(name + ".FormattedAddress"), c.Dbl(name + ".Lat"), c.Dbl(name + ".Lng"));
            On("BookingSchedule", c =>
            {
                var account = State.FindAccount(c.Str("Mobile"));
                var start = DateTimeOffset.FromUnixTimeSeconds(c.Long("CatchedTime")).LocalDateTime;
                if (account == null || start <= DateTime.Now)
                {
                    return new { Status = "Fail" };
                }

                if (account.Schedule != null)
                {
                    return new { Status = "Existed" };
                }

                account.Schedule = new Schedule
                {
                    Start = start, CompanyId = c.Int("CompanyId"), VehicleTypeId = c.Int("CarType"),
                    From = Point(c, "FromAddress"), To = Point(c, "ToAddress"), Note = c.Str("Comment"),
                    SaleCode = State.FindSaleOff(c.Str("SaleOffCode"))?.Code,
                };
                Log($"schedule {account.Schedule.BookId}: {account.Phone} at {start:dd/MM HH:mm}");
                return new { Status = "Success" };
            });
        }

        /// <summary>
        /// BookScheduleSync of the schedule (null when none): its start in seconds, the price of its type over its distance.
        /// </summary>
        private object ScheduleSync(Schedule schedule)
        {
            if (schedule == null)
            {
                return null;
            }

            var type = State.VehicleType(schedule.VehicleTypeId);
            var price = type.Price(State.Haversine(schedule.From.Lat, schedule.From.Lng, schedule.To.Lat, schedule.To.Lng));
            var sale = State.Discount(schedule.SaleCode, price);
            return new
            {
                schedule.BookId, GetScheduleStatus = "Available", CompanyId = State.Company(schedule.CompanyId).Id, VehicleTypeId = type.Id,
                ScheduleStartTime = new DateTimeOffset(schedule.Start).ToUnixTimeSeconds(), schedule.Note,
                FromAddress = new { Lat = (float)schedule.From.Lat, Lng = (float)schedule.From.Lng, schedule.From.Address, schedule.From.Name },
                ToAddress = new { Lat = (float)schedule.To.Lat, Lng = (float)schedule.To.Lng, schedule.To.Address, schedule.To.Name },
                ToAddress2 = new { },
                MinPrice = price - sale, MaxPrice = price - sale, MinPriceInit = price, MaxPriceInit = price, schedule.SaleCode, ValueSaleCode = sale,
                VehiclePlate = schedule.Driver?.Plate, PrivateCode = schedule.Driver?.CarNo, DriverName = schedule.Driver?.Name, DriverMobile = schedule.Driver?.Phone,
            };
        }
    }
}
