/*
 * Address results returned by the search and add2geo calls, each with a list of latitude and
 * longitude points and shape metadata, bound by the JSON keys shown.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Connect.BASearch
{
    public class SearchAddressModel
    {
        [JsonProperty("address")] 
        public string Address { get; set; }

        [JsonProperty("coords")] 
        public List<LatLng> Coords { get; set; }

        [JsonProperty("kindname")] 
        public string Kindname { get; set; }

        [JsonProperty("name")] 
        public string Name { get; set; }

        [JsonProperty("searchstr")] 
        public string Searchstr { get; set; }

        [JsonProperty("shapeid")] 
        public int ShapeId { get; set; }

        /// <summary>
        /// Returns the first point, or null when Coords is null or empty, so callers need no
        /// separate list check.
        /// </summary>
        public LatLng GetFirstCoords()
        {
            return Coords is { Count: > 0 } ? Coords[0] : null;
        }
    }

    public class LatLng
    {
        [JsonProperty("lat")]
        public double Lat { get; set; }

        [JsonProperty("lng")]
        public double Lng { get; set; }
    }
}
