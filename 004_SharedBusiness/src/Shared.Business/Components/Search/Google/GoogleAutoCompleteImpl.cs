/*
 * Place search backed by the Google Places web API. GetPlaceAutocomplete turns typed text plus a
 * bias location into a cache of candidate addresses. Each candidate carries only a name, a text
 * address and a place id, with zero coordinates. When the user picks one, GetPlaceDetail looks up
 * the place id and merges the returned name, address and coordinates into it. Both requests build
 * their endpoint from Config.Url, which the constructor fills in when blank. They share the same
 * Config.Key. The remaining classes are the request and JSON response shapes for the detail call.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Models;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.Google
{
    public class GoogleAutoCompleteImpl : AbstractAutoComplete
    {
        private const string Url = "https://maps.googleapis.com/maps";
        private const string PlateAutoComplete = "{0}/api/place/autocomplete/json";
        private const string PlaceDetail = "{0}/api/place/details/json";

        public GoogleAutoCompleteImpl(SearchAutoCompleteConfig config) : base(config)
        {
            // Writes the default base into the passed config object itself, so a caller still
            // holding it sees the filled-in Url.
            if (string.IsNullOrWhiteSpace(config.Url))
            {
                config.Url = Url;
            }
        }

        public override async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText,
            SearchAddressPageParams addressPageParams, long requestId = 0)
        {
            try
            {
                Address address;
                // Picks the bias point. With IsCurrentLocation the current address is preferred,
                // otherwise the default one. Either falls back to the other when it is null or
                // IsOrigin() is true.
                if (Config.IsCurrentLocation)
                {
                    address = addressPageParams.CurrentAddress;
                    if (address == null || address.IsOrigin())
                    {
                        address = addressPageParams.DefaultAddress;
                    }
                }
                else
                {
                    address = addressPageParams.DefaultAddress;
                    if (address == null || address.IsOrigin())
                    {
                        address = addressPageParams.CurrentAddress;
                    }
                }

                var request = new GoogleAutoRequest
                {
                    Key = Config.Key,
                    Lat = address?.Lat ?? 0,
                    Lon = address?.Lng ?? 0,
                    Input = searchText,
                    Radius = Config.Distance
                };
                var controller = new GoogleAutoCompleteController();
                var placesResponse = await controller.Get(string.Format(PlateAutoComplete, Config.Url), request);
                // Null is returned both for no predictions and for any caught exception, so
                // callers cannot tell the two apart.
                if (placesResponse?.Predictions == null || placesResponse.Predictions.Count == 0)
                {
                    return null;
                }

                return new AutoCompleteCache
                {
                    DataSet = placesResponse.Predictions.Select(item =>
                        new BaAddress
                        {
                            Name = item.StructuredFormatting.MainText,
                            FormattedAddress = item.StructuredFormatting.SecondaryText ?? item.Description,
                            Lat = 0,
                            Lng = 0,
                            PlaceId = item.PlaceId
                        }).ToObservableCollection(),
                    RequestId = requestId
                };


            }
            catch (Exception e)
            {
                Logger.Debug("GoogleAutoCompleteImpl Error: ", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Entries without a place id are returned untouched and never trigger a network call.
        /// </summary>
        public override async Task<BaAddress> GetPlaceDetail(BaAddress address)
        {
            if (string.IsNullOrEmpty(address.PlaceId))
            {
                return address;
            }

            // Dismiss is always reached because GetLocationByPlaceId catches every exception
            // itself.
            await WaitCircle.Show();
            var newAddress = await GetLocationByPlaceId(address.PlaceId);
            await WaitCircle.Dismiss();
            // Config.IsFoundAdds is passed through to control how the looked-up values are merged
            // into the original entry.
            return SearchUtils.AssignToView(address, newAddress, Config.IsFoundAdds);
        }

        /// <summary>
        /// Returns an empty BaAddress when the response is null, and null when any exception is
        /// caught. A missing Result or Geometry throws on member access and also ends in null.
        /// </summary>
        private async Task<BaAddress> GetLocationByPlaceId(string placeId)
        {
            try
            {
                var result = new BaAddress();
                var transport = new SearchByAddressController();
                var response = await transport.Get(string.Format(PlaceDetail, Config.Url), new GooglePlaceRequest
                {
                    PlaceId = placeId,
                    Key = Config.Key
                });
                if (response == null)
                {
                    return result;
                }

                var resultModel = response.Result;
                Logger.Debug("API Response", resultModel.ToJsonString());
                return new BaAddress
                {
                    Name = resultModel.Name,
                    FormattedAddress = resultModel.FormattedAddress,
                    Lat = resultModel.Geometry.Location.Lat,
                    Lng = resultModel.Geometry.Location.Lng
                };
            }
            catch (Exception e)
            {
                Logger.Debug("BACHK_SearchAddress_Error: ", e.Message);
            }

            return null;
        }
    }

    public class GoogleGeometry
    {
        [JsonProperty("location")]
        public GoogleSearchLocation Location { get; set; }
    }

    public class GoogleSearchLocation
    {
        [JsonProperty("lat")]
        public float Lat { get; set; }

        [JsonProperty("lng")]
        public float Lng { get; set; }
    }

    public class SearchByAddressController
    {
        /// <summary>
        /// Builds the query URL and deserializes the JSON body into SearchByAddressResponse.
        /// </summary>
        public async Task<SearchByAddressResponse> Get(string link, GooglePlaceRequest request)
        {
            var url = GetUrlSearchFromAddress(link, request);
            var response = await Shared.Connect.ApiCore.HttpJsonService
                .GetAsync<SearchByAddressResponse>(url);

            return response;
        }

        private static string GetUrlSearchFromAddress(string link, GooglePlaceRequest request)
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(link);
            builder.Append("?key=" + request.Key);
            builder.Append("&placeid=" + request.PlaceId);
            // A fixed language code is sent with every lookup.
            builder.Append("&language=vi");
            // Limits the response to the three fields that ResultModel maps.
            builder.Append("&fields=formatted_address,name,geometry");
            return builder.ToString();
        }
    }

    public class GooglePlaceRequest
    {
        public string Key { get; set; }

        public string PlaceId { get; set; }
    }

    /// <summary>
    /// Only the "result" object of the details response is read. Any other top-level members are
    /// ignored.
    /// </summary>
    public class SearchByAddressResponse
    {
        [JsonProperty("result")]
        public ResultModel Result { get; set; }
    }

    public class ResultModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("geometry")]
        public GoogleGeometry Geometry { get; set; }
    }
}
