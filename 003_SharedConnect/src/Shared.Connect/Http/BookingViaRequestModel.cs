/*
 * Gathers one booking request as 23 settable properties, tagged PropertyIndex 0 through 22 in
 * declaration order. The fields cover the company, then a first point given as coordinates,
 * address and name, and a second point with the same three parts. After those come the caller's
 * current coordinates, phone, car count and type, booking type, priority and received-call flags,
 * comment and promo code. The last three are a list of drivers to skip, a password and a share
 * flag.
 */
using Shared.Connect.SerializeByte;
using System.Collections.Generic;

namespace Shared.Connect.Http
{
    public class BookingViaRequestModel
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public long CatchedTime { get; set; } = 0;

        [PropertyIndex(Index = 2)]
        public float LocationLat { get; set; } = 0;

        [PropertyIndex(Index = 3)]
        public float LocationLong { get; set; } = 0;

        [PropertyIndex(Index = 4)]
        public string FormattedAddress { get; set; }

        [PropertyIndex(Index = 5)]
        public string Name { get; set; }

        [PropertyIndex(Index = 6)]
        public float Location1Lat { get; set; } = 0;

        [PropertyIndex(Index = 7)]
        public float Location1Long { get; set; } = 0;

        [PropertyIndex(Index = 8)]
        public string FormattedAddress1 { get; set; }

        [PropertyIndex(Index = 9)]
        public string Name1 { get; set; }

        [PropertyIndex(Index = 10)]
        public float CurrentCoordinateLat { get; set; } = 0;

        [PropertyIndex(Index = 11)]
        public float CurrentCoordinateLong { get; set; } = 0;

        [PropertyIndex(Index = 12)]
        public string Phone { get; set; }

        /// <summary>
        /// CountCar is a byte, so it only holds values from 0 to 255.
        /// </summary>
        [PropertyIndex(Index = 13)]
        public byte CountCar { get; set; }

        [PropertyIndex(Index = 14)]
        public int CarType { get; set; } = 0;

        [PropertyIndex(Index = 15)]
        public byte BookType { get; set; }

        [PropertyIndex(Index = 16)]
        public byte Priority { get; set; } = 0; // Không ưu tiên

        [PropertyIndex(Index = 17)]
        public byte IsReceivedCall { get; set; } = 0;

        [PropertyIndex(Index = 18)]
        public string Comment { get; set; }

        [PropertyIndex(Index = 19)]
        public string PromoCode { get; set; }

        /// <summary>
        /// Starts as null rather than an empty list, so code that reads it must check for null
        /// first. Each item wraps its own IgnoreDriverList string.
        /// </summary>
        [PropertyIndex(Index = 20)]
        public List<BookViaVehiclePlate> IgnoreDriverList { get; set; } = null;

        [PropertyIndex(Index = 21)]
        public string Password { get; set; }

        [PropertyIndex(Index = 22)]
        public bool IsShareBooking { get; set; } = false;
    }
}
