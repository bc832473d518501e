/*
 * Builds an autocomplete query URL from a GoogleAutoRequest and fetches a typed
 * GoogleSearchResponse through HttpJsonService. Get is the only public entry point and passes the
 * URL from GetUrlAutoComplete straight into the HTTP call. Language and country are fixed in the
 * query, while key, input, radius and an optional location come from the request.
 */
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Base;
using Shared.Connect.ApiCore;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Search.Google
{
    public class GoogleAutoCompleteController
    {
        /// <summary>
        /// Awaits HttpJsonService.GetAsync typed to GoogleSearchResponse and returns its result
        /// unchanged.
        /// </summary>
        public async Task<GoogleSearchResponse> Get(string link, GoogleAutoRequest request)
        {
            return await HttpJsonService.GetAsync<GoogleSearchResponse>(GetUrlAutoComplete(link, request));
        }

        /// <summary>
        /// Parameters follow link in a fixed order, and key is prefixed with "?", so link is
        /// expected to carry no query string of its own.
        /// </summary>
        private static string GetUrlAutoComplete(string link, GoogleAutoRequest request)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(link);
            builder.Append($"?key={request.Key}");
            builder.Append($"&input={request.Input}");
            builder.Append("&language=vi");
            builder.Append("&components=country:vn");
            builder.Append($"&radius={request.Radius}");
            // The location parameter is added only when Utils.IsOrigin returns false for Lat and
            // Lon.
            if (!Utils.IsOrigin(request.Lat, request.Lon))
            {
                // With the invariant culture, Lat 10.5 and Lon 106.7 produce
                // "&location=10.5,106.7".
                var latGg = request.Lat.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                var lonGg = request.Lon.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                builder.Append($"&location={latGg},{lonGg}");
            }

            return builder.ToString();
        }
    }

    public class GoogleAutoRequest
    {
        public string Input { get; set; }
        public string Key { get; set; }
        public float Lat { get; set; }
        public float Lon { get; set; }
        public float Radius { get; set; }
    }

    /// <summary>
    /// The JsonProperty attributes map the response's snake_case field names onto these properties.
    /// </summary>
    public class GoogleSearchResponse
    {
        [JsonProperty("predictions")]
        public System.Collections.Generic.List<GooglePrediction> Predictions { get; set; }
    }

    public class GooglePrediction
    {
        [JsonProperty("place_id")]
        public string PlaceId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("structured_formatting")]
        public GoogleStructuredFormatting StructuredFormatting { get; set; }
    }

    public class GoogleStructuredFormatting
    {
        [JsonProperty("main_text")]
        public string MainText { get; set; }

        [JsonProperty("secondary_text")]
        public string SecondaryText { get; set; }
    }
}
