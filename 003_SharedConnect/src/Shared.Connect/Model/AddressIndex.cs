/*
 * Byte-serialized address holding coordinates as floats, then the formatted address and name, at
 * indexes 0 to 3. AddressInfo holds the same fields for JSON.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Model
{
    public class AddressIndex
    {
        [PropertyIndex(Index = 0)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 2)]
        public string FormattedAddress { get; set; }

        [PropertyIndex(Index = 3)]
        public string Name { get; set; }
    }
}
