/*
 * Holds a stored scheduled booking. It keys the booking by an integer Id and records the pickup
 * date, vehicle type, price range with its initial bounds, up to two destinations, promotion
 * details and the assigned driver and vehicle.
 */
using System;
using Shared.Data.Interface;
using Shared.Business.Models;

namespace Shared.Business.Storage.Bo
{
    public class BookSchedule : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int CompanyId { get; set; }
        public string PromotionCode { get; set; }
        public int PromotionType { get; set; }
        public int PromotionMoney { get; set; }
        public int PromotionPercent { get; set; }
        public string Note { get; set; }

        public DateTimeOffset ScheduleDate { get; set; }
        public int VehicleTypeId { get; set; }
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
        /// <summary>
        /// PriceMinInit and PriceMaxInit are a second pair of bounds stored beside PriceMin and
        /// PriceMax. Nothing in this class keeps the two pairs linked.
        /// </summary>
        public int PriceMinInit { get; set; }
        public int PriceMaxInit { get; set; }
        public Address FromAddress { get; set; }
        public Address ToAddress { get; set; }
        /// <summary>
        /// ToAddress2 is an optional second destination. It has no default, so it stays null unless
        /// it is assigned.
        /// </summary>
        public Address ToAddress2 { get; set; }
        public string BookId { get; set; }
        public string VehiclePlate { get; set; }
        public string PrivateCode { get; set; }
        public string DriverName { get; set; }
        public string DriverMobile { get; set; }
    }
}
