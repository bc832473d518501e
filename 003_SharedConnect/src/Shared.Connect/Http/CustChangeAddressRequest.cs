/*
 * Describes an address change for one booking, identified by BookId and tagged PropertyIndex 0
 * through 9. It holds three AddressIndex values, taken from Shared.Connect.Model, for the origin,
 * the destination and one other address. After those come the trip price (default 0), the sale
 * code, its value, the discount amount, the distance and a note.
 */
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CustChangeAddressRequest
    {
        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        public AddressIndex FromAddress { get; set; }

        [PropertyIndex(Index = 2)]
        public AddressIndex ToAddress { get; set; }

        [PropertyIndex(Index = 3)]
        public AddressIndex OtherAddress { get; set; }

        [PropertyIndex(Index = 4)]
        public int TripPrice { get; set; } = 0;

        [PropertyIndex(Index = 5)]
        public string SaleOffCode { get; set; }

        [PropertyIndex(Index = 6)]
        public int ValueSaleOffCode { get; set; }

        [PropertyIndex(Index = 7)]
        public int MoneySale { get; set; }

        [PropertyIndex(Index = 8)]
        public int Distance { get; set; }

        [PropertyIndex(Index = 9)]
        public string Note { get; set; }
    }
}
