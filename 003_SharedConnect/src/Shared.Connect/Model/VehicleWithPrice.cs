/*
 * Byte-serialized price quote for one vehicle type: car type, price, a byte-sized price type and
 * the driver's price, at indexes 0 to 3. The integer values carry no unit or currency here.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Model
{
    public class VehicleWithPrice
    {
        /// <summary>
        /// CarType
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int CarType { get; set; }
        /// <summary>
        /// Price
        /// </summary>
        [PropertyIndex(Index = 1)]
        public int Price { get; set; }
        /// <summary>
        /// PriceType
        /// </summary>
        [PropertyIndex(Index = 2)]
        public byte PriceType { get; set; }
        /// <summary>
        /// PriceDriver
        /// </summary>
        [PropertyIndex(Index = 3)]
        public int PriceDriver { get; set; }
    }
}
