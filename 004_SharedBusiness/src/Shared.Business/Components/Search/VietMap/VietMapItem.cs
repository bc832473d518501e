/*
 * Deserializes one VietMap search item, with an id, a coordinate geometry and name and label
 * properties, and converts it into the app's BaAddress.
 */
using Newtonsoft.Json;
using Shared.Core.Extender;

namespace Shared.Business.Components.Search.VietMap
{
    public class VietMapItem
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("geometry")]
        public VietMapGeometry Geometry { get; set; }

        [JsonProperty("properties")]
        public VietMapProperty Properties { get; set; }

        public Models.BaAddress ToBaAddress()
        {
            return new Models.BaAddress()
            {
                Name = Properties.Name,
                FormattedAddress = Properties.Label,
                Lat = Geometry.Coordinates[1].Float(),
                Lng = Geometry.Coordinates[0].Float(),
            };
        }
    }

    public class VietMapGeometry
    {
        [JsonProperty("coordinates")]
        public double[] Coordinates { get; set; }
    }

    public class VietMapProperty
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }
    }
}
