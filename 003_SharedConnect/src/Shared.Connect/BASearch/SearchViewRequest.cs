/*
 * Search request model. If sent with GET, each property becomes a query parameter named by its
 * JsonProperty key, such as keys, size, lat or shapeid.
 */
using Newtonsoft.Json;
using Shared.Core.Extender;

namespace Shared.Connect.BASearch
{
    public class SearchViewRequest
    {
        [JsonProperty("keys")] 
        public string Keys { get; set; }

        [JsonProperty("size")] 
        public int Size { get; set; }

        [JsonProperty("distance")] 
        public double Distance { get; set; }

        [JsonProperty("lng")] 
        public double Lng { get; set; }

        [JsonProperty("lat")] 
        public double Lat { get; set; }

        [JsonProperty("shapeid")] 
        public ShapeIdType ShapeId { get; set; }
    }
}
