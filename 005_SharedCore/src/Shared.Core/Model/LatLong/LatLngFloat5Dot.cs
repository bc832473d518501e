/*
 * A coordinate whose setters round to five decimals, so values stored through the constructor or
 * through JSON deserialization of "Lat" and "Lng" are rounded too.
 */
using System;
using Newtonsoft.Json;

namespace Shared.Core.Model.LatLong
{
    /// <summary>A coordinate rounded to 5 decimals (about a metre).</summary>
    public class LatLngFloat5Dot
    {
        public LatLngFloat5Dot()
        {
        }

        public LatLngFloat5Dot(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        private double _lat;
        private double _lng;

        [JsonProperty("Lat")]
        public double Lat
        {
            get => _lat;
            // Math.Round rounds midpoints to even here; 10.123456 is stored as 10.12346.
            set => _lat = Math.Round(value, 5);
        }

        [JsonProperty("Lng")]
        public double Lng
        {
            get => _lng;
            set => _lng = Math.Round(value, 5);
        }
    }
}
