/*
 * Describes a scheduled booking request and its reply. The request gathers company, time,
 * addresses, position, contact, vehicle and pricing choices, and filter lists into 24 indexed
 * fields. The reply returns only a BookingScheduleStatus.
 */
using System.Collections.Generic;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;
using Shared.Core.Model;

namespace Shared.Connect.Http.ApiSchedule
{
    public class BookingScheduleRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }
        [PropertyIndex(Index = 1)]
        public long CatchedTime { get; set; }
        /// <summary>
        /// FromAddress and ToAddress use Model.AddressIndex, but ToAddress2 at index 22 uses
        /// Model.AddressInfo. The two destination fields therefore hold different types.
        /// </summary>
        [PropertyIndex(Index = 2)]
        public Model.AddressIndex FromAddress { get; set; }
        [PropertyIndex(Index = 3)]
        public Model.AddressIndex ToAddress { get; set; }
        [PropertyIndex(Index = 4)]
        public LatLng CurrentLatLng { get; set; }
        [PropertyIndex(Index = 5)]
        public string Mobile { get; set; }
        /// <summary>
        /// CountCar, BookType, Priority, SearchType and BookTripType are bytes, so each can carry
        /// only 0 to 255. CarType and RouteId are full ints.
        /// </summary>
        [PropertyIndex(Index = 6)]
        public byte CountCar { get; set; }
        [PropertyIndex(Index = 7)]
        public int CarType { get; set; }
        [PropertyIndex(Index = 8)]
        public byte BookType { get; set; }
        [PropertyIndex(Index = 9)]
        public byte Priority { get; set; }
        [PropertyIndex(Index = 10)]
        public bool IsReceivedCall { get; set; }
        [PropertyIndex(Index = 11)]
        public string Comment { get; set; }
        [PropertyIndex(Index = 12)]
        public string SaleOffCode { get; set; }
        /// <summary>
        /// VehiclesDeny, CompanyIdsFavorite, CompanyIdsDeny and TripPrices are plain lists, and
        /// nothing here stops them from being null or from repeating entries.
        /// </summary>
        [PropertyIndex(Index = 13)]
        public List<string> VehiclesDeny { get; set; }
        [PropertyIndex(Index = 14)]
        public int RouteId { get; set; }
        [PropertyIndex(Index = 15)]
        public byte SearchType { get; set; }
        [PropertyIndex(Index = 16)]
        public List<int> CompanyIdsFavorite { get; set; }
        [PropertyIndex(Index = 17)]
        public List<int> CompanyIdsDeny { get; set; }
        [PropertyIndex(Index = 18)]
        public string OldBookId { get; set; }
        [PropertyIndex(Index = 19)]
        public float Distance { get; set; }
        [PropertyIndex(Index = 20)]
        public byte BookTripType { get; set; }
        [PropertyIndex(Index = 21)]
        public List<Model.VehicleWithPrice> TripPrices { get; set; }

        [PropertyIndex(Index = 22)]
        public Model.AddressInfo ToAddress2 { get; set; }

        /// <summary>
        /// Password takes the last index, 23. A new field would need the next free number.
        /// </summary>
        [PropertyIndex(Index = 23)]
        public string Password { get; set; }
    }

    public class BookingScheduleResponse
    {
        [PropertyIndex(Index = 0)]
        public BookingScheduleStatus Status { get; set; }
    }
}
