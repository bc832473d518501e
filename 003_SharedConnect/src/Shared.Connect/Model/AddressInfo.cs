/*
 * JSON form of an address, with helpers that judge whether it holds usable text and coordinates.
 * FormattedAddress is read and written under the JSON key Address.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Model
{
    public class AddressInfo
    {
        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }

        [JsonProperty("Address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(FormattedAddress);
        }

        /// <summary>
        /// Clears coordinates to zero and strings to empty, which makes IsEmpty and IsOrigin both
        /// true.
        /// </summary>
        public void Reset()
        {
            Lat = 0f;
            Lng = 0f;
            FormattedAddress = "";
            Name = "";
        }

        /// <summary>
        /// True if either coordinate is exactly zero. For example, Lat 10.5 with Lng 0 still counts
        /// as origin.
        /// </summary>
        public bool IsOrigin()
        {
            return Lat.Equals(0f) || Lng.Equals(0f);
        }

        public bool IsAvailableLocation()
        {
            return !IsOrigin();
        }

        public bool IsAvailableAddress()
        {
            return !string.IsNullOrWhiteSpace(FormattedAddress);
        }
    }
}
