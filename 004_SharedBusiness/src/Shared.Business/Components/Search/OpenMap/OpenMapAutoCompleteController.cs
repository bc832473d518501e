/*
 * Builds an autocomplete query URL from an OpenMapAutoRequest and fetches it through
 * HttpJsonService.GetAsync, which deserializes the JSON into OpenMapAutoResponse. Every query
 * carries apikey, text and format=google. A boundary circle is added only when the coordinates are
 * not at the origin. The response types map each prediction's place id, description and structured
 * main and secondary text, which OpenMapAutoCompleteImpl turns into address rows.
 */
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Search.OpenMap
{
    public class OpenMapAutoCompleteController
    {
        /// <summary>
        /// Adds no error handling, so whatever GetAsync returns or throws reaches the caller
        /// unchanged.
        /// </summary>
        public async Task<OpenMapAutoResponse> Get(string link, OpenMapAutoRequest request)
        {
            return await HttpJsonService.GetAsync<OpenMapAutoResponse>(GetUrlAutoComplete(link, request));
        }

        private static string GetUrlAutoComplete(string link, OpenMapAutoRequest request)
        {
            var stringBuilder = new StringBuilder();

            stringBuilder.Append(link);
            stringBuilder.Append("?apikey=" + request.Apikey);
            stringBuilder.Append("&text=" + request.Text);
            stringBuilder.Append("&format=google");
            // Skipping the circle when Utils.IsOrigin holds lets a search with no known position
            // run without a boundary. For example, Lat 10.5, Lon 106.7 and Radius 5 append
            // &boundary.circle.lat=10.5&boundary.circle.lon=106.7&boundary.circle.radius=5.
            if (!Utils.IsOrigin(request.Lat, request.Lon))
            {
                // Invariant culture keeps the decimal separator a dot whatever the device locale
                // is.
                var lat = request.Lat.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                var lon = request.Lon.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                stringBuilder.Append("&boundary.circle.lat=" + lat);
                stringBuilder.Append("&boundary.circle.lon=" + lon);
                stringBuilder.Append($"&boundary.circle.radius={request.Radius}");
            }

            return stringBuilder.ToString();
        }
    }

    public class OpenMapAutoRequest
    {
        public string Text { get; set; }
        public string Apikey { get; set; }
        public float Lat { get; set; }
        public float Lon { get; set; }
        public float Radius { get; set; }
    }

    public class OpenMapAutoResponse
    {
        [JsonProperty("predictions")]
        public System.Collections.Generic.List<OpenMapPrediction> Predictions { get; set; }
    }

    public class OpenMapPrediction
    {
        [JsonProperty("place_id")]
        public string PlaceId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("structured_formatting")]
        public StructuredFormatting StructuredFormatting { get; set; }
    }

    public class StructuredFormatting
    {
        [JsonProperty("main_text")]
        public string MainText { get; set; }

        [JsonProperty("secondary_text")]
        public string SecondaryText { get; set; }
    }
}
