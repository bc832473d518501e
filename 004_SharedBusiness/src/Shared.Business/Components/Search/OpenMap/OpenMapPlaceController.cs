/*
 * Builds the place-detail URL from a base link, an API key and place ids, then fetches it through
 * HttpJsonService.GetAsync into OpenMapPlaceResponse. The result model keeps the name, formatted
 * address and geometry. It reuses GoogleGeometry for the location, which lets
 * OpenMapAutoCompleteImpl read Geometry.Location.Lat and Lng.
 */
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Components.Search.Google;
using Shared.Connect.ApiCore;

namespace Shared.Business.Components.Search.OpenMap
{
    public class OpenMapPlaceController
    {
        public async Task<OpenMapPlaceResponse> Get(string link, OpenMapPlaceRequest request)
        {
            return await HttpJsonService.GetAsync<OpenMapPlaceResponse>(GetUrlPlace(link, request));
        }

        private static string GetUrlPlace(string link, OpenMapPlaceRequest request)
        {
            var stringBuilder = new StringBuilder();

            stringBuilder.Append(link);
            stringBuilder.Append("?apikey=" + request.Apikey);
            // Ids is appended exactly as given; OpenMapAutoCompleteImpl sends a single place id
            // here.
            stringBuilder.Append("&ids=" + request.Ids);
            stringBuilder.Append("&format=google");

            return stringBuilder.ToString();
        }
    }

    public class OpenMapPlaceRequest
    {
        public string Apikey { get; set; }
        public string Ids { get; set; }
    }

    public class OpenMapPlaceResponse
    {
        [JsonProperty("result")]
        public OpenMapPlaceResultModel Result { get; set; }
    }
    
    public class OpenMapPlaceResultModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("geometry")]
        public GoogleGeometry Geometry { get; set; }
    }
}
