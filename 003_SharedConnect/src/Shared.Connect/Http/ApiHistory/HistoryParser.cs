/*
 * Flat record for one booking in the history, with fields tagged PropertyIndex 1 through 34 in
 * declaration order. It covers the booking code, company and car type, creation and booking times,
 * and pickup and drop-off coordinates, addresses and names. It also holds the note and promo code,
 * booking type and status, driver and vehicle details, fee amounts, tracking log, distance,
 * duration, a share flag and invoice info.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.ApiHistory
{
    public class HistoryParser
    {
        /// <summary>
        /// Indexes start at 1 here, not at 0 as in the account types.
        /// </summary>
        [PropertyIndex(Index = 1)] public string BookCode { get; set; }

        [PropertyIndex(Index = 2)] public int CompanyId { get; set; }

        [PropertyIndex(Index = 3)] public string CompanyName { get; set; }

        [PropertyIndex(Index = 4)] public int CarTypeId { get; set; }

        [PropertyIndex(Index = 5)] public string CarTypeVi { get; set; }

        [PropertyIndex(Index = 6)] public string CarTypeEn { get; set; }

        [PropertyIndex(Index = 7)] public long CreatedTime { get; set; }

        [PropertyIndex(Index = 8)] public long BookTime { get; set; }

        /// <summary>
        /// Coordinates are floats, which keep about seven significant digits. Near a longitude of
        /// 106, the step between representable values is about 0.0000076, so roughly five decimal
        /// places survive.
        /// </summary>
        [PropertyIndex(Index = 9)] public float FromLatCoordinate { get; set; }

        [PropertyIndex(Index = 10)] public float FromLongCoordinate { get; set; }

        [PropertyIndex(Index = 11)] public string FromAddress { get; set; }

        [PropertyIndex(Index = 12)] public string FromName { get; set; }

        [PropertyIndex(Index = 13)] public float ToLatCoordinate { get; set; }

        [PropertyIndex(Index = 14)] public float ToLongCoordinate { get; set; }

        [PropertyIndex(Index = 15)] public string ToAddress { get; set; }

        [PropertyIndex(Index = 16)] public string ToName { get; set; }

        [PropertyIndex(Index = 17)] public string UserNote { get; set; }

        [PropertyIndex(Index = 18)] public string PromoCode { get; set; }

        [PropertyIndex(Index = 19)] public byte BookType { get; set; }

        [PropertyIndex(Index = 20)] public byte Status { get; set; }

        [PropertyIndex(Index = 21)] public string NameDrive { get; set; }

        [PropertyIndex(Index = 22)] public string Plate { get; set; }

        [PropertyIndex(Index = 23)] public string CarNo { get; set; }

        [PropertyIndex(Index = 24)] public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 25)] public string ImageLink { get; set; }

        /// <summary>
        /// Fees are ints, and TransportFee, WaitingFee, AdditionFee and Discount are stored
        /// separately, with no total computed in this type.
        /// </summary>
        [PropertyIndex(Index = 26)] public int TransportFee { get; set; }

        [PropertyIndex(Index = 27)] public int WaitingFee { get; set; }

        [PropertyIndex(Index = 28)] public int AdditionFee { get; set; }

        [PropertyIndex(Index = 29)] public int Discount { get; set; }

        [PropertyIndex(Index = 30)] public string TrackingLog { get; set; }

        [PropertyIndex(Index = 31)] public float HavingGuestKm { get; set; }
        
        [PropertyIndex(Index = 32)] public int TotalSecond { get; set; }
        
        /// <summary>
        /// IsShareBooking at index 33 and EInvoiceInfo at index 34 close the record, and 34 is the
        /// highest index used.
        /// </summary>
        [PropertyIndex(Index = 33)] public bool IsShareBooking { get; set; }

        [PropertyIndex(Index = 34)] public string EInvoiceInfo { get; set; }
    }
}
