/*
 * Turns typed text into address suggestions, and a chosen suggestion into a located address,
 * through an HTTP geocoding service. GetPlaceAutocomplete asks a new SearchAddressController for a
 * Search call and maps each hit to a BaAddress in an AutoCompleteCache tagged with the caller's
 * request id. GetPlaceDetail sends the address's KindName through an Add2Geo call behind a wait
 * circle and merges the result. The controller is configured step by step (URL, key header, method
 * name, request fields), and then Request posts the JSON body, logs it with header values masked,
 * stores an API log entry and deserializes the reply. Failures come back as null and not as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Shared.Business.Models;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.ValneFen
{
    public class ValneFenAutoCompleteImpl : AbstractAutoComplete
    {
        private const string Url = "http://maps.geocode.example:5600";

        /// <summary>
        /// A blank or whitespace Url is replaced in the passed config object itself, so the default
        /// stays on that config for later calls.
        /// </summary>
        public ValneFenAutoCompleteImpl(SearchAutoCompleteConfig config) : base(config)
        {
            if (string.IsNullOrWhiteSpace(config.Url))
            {
                config.Url = Url;
            }
        }

        /// <summary>
        /// Yields null when the response is null, when its State is false, or when Data is null or
        /// empty. Otherwise the cache carries the caller's requestId.
        /// </summary>
        public override async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText,
            SearchAddressPageParams addressPageParams, long requestId = 0)
        {
            // A new controller for each call matters. Request lowers Retry on failure, so a reused
            // controller that had failed once would start at Retry 0 and throw TimeoutException
            // without sending anything.
            var searchAddressController = new SearchAddressController();
            var response = await searchAddressController.GetSearchAddress(searchText, addressPageParams, Config, requestId);
            if (response != null && response.State)
            {
                if (response.Data is {Count: > 0})
                {
                    return new AutoCompleteCache
                    {
                        DataSet = response.Data.Select(ToBaAddressView).ToObservableCollection(),
                        RequestId = requestId
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Missing coordinates become 0, and Name and FormattedAddress each fall back to the other
        /// when empty. For example, Name "" with Address "12 Main St" sets both to "12 Main St".
        /// KindName takes Searchstr, which GetPlaceDetail later sends to Add2Geo.
        /// </summary>
        private BaAddress ToBaAddressView(AddressItem item)
        {
            return new BaAddress
            {
                Lat = item.GetFirstCoords()?.Lat.Float() ?? 0,
                Lng = item.GetFirstCoords()?.Lng.Float() ?? 0,
                Name = string.IsNullOrEmpty(item.Name) ? item.Address : item.Name,
                FormattedAddress = string.IsNullOrEmpty(item.Address) ? item.Name : item.Address,
                KindName = item.Searchstr
            };
        }

        /// <summary>
        /// Catches and logs every exception, so a failing request does not skip the
        /// WaitCircle.Dismiss call in the public GetPlaceDetail. A failure or an empty Data returns
        /// null.
        /// </summary>
        private async Task<BaAddress> GetPlaceDetail(string textSearch, SearchAutoCompleteConfig type)
        {
            try
            {
                var searchAddressController = new SearchAddressController();
                var response = await searchAddressController.GetAddressBySearchStr(textSearch, type);
                if (response != null && response.State)
                {
                    if (response.Data is {Count: > 0})
                    {
                        return Convert(response.Data[0]);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Debug("BACHK_SearchAddress_Error: ", e);
            }

            return null;
        }

        /// <summary>
        /// Unlike ToBaAddressView, there is no fallback here. An item without coordinates makes
        /// GetFirstCoords return null and the dereference throws, which the caller's catch turns
        /// into null.
        /// </summary>
        private BaAddress Convert(AddressItem item)
        {
            return new BaAddress
            {
                Lat = item.GetFirstCoords().Lat.Float(),
                Lng = item.GetFirstCoords().Lng.Float(),
                Name = item.Name,
                FormattedAddress = item.Address,
                KindName = item.Searchstr
            };
        }

        /// <summary>
        /// An address with no KindName is returned unchanged and no request is made. Otherwise
        /// SearchUtils.AssignToView merges the looked-up address, which may be null, into the
        /// original according to Config.IsFoundAdds.
        /// </summary>
        public override async Task<BaAddress> GetPlaceDetail(BaAddress address)
        {
            if (string.IsNullOrEmpty(address.KindName))
            {
                return address;
            }

            await WaitCircle.Show();
            var newAddress = await GetPlaceDetail(address.KindName, Config);
            await WaitCircle.Dismiss();
            return SearchUtils.AssignToView(address, newAddress, Config.IsFoundAdds);
        }
    }

    public class SearchAddressController
    {
        private readonly HttpParams _httpParams;
        private readonly SearchViewRequest _request;
        private readonly JsonSerializerSettings _defaultSettings;
        private readonly ApiLogModel _apiLogModelValue;

        /// <summary>
        /// These settings are used only when deserializing replies. Requests are serialized with
        /// default settings and get their field names from the JsonProperty attributes.
        /// </summary>
        public SearchAddressController()
        {
            _httpParams = new HttpParams();
            _request = new SearchViewRequest();
            _defaultSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                DateTimeZoneHandling = DateTimeZoneHandling.Local,
                NullValueHandling = NullValueHandling.Ignore
            };
            _apiLogModelValue = new ApiLogModel();
        }

        /// <summary>
        /// Distance comes from type.Distance for a From search and from type.ToDistance for a To
        /// search. A location is sent for every From search, and for a To search only when
        /// IsCurrentLocation is set; otherwise Location is left unset on the request.
        /// </summary>
        public async Task<SearchViewResponse> GetSearchAddress(string data, SearchAddressPageParams param, 
            SearchAutoCompleteConfig type, long requestId = 0)
        {
            try
            {
                AddUrl(type.Url);
                AddHeaderKey("keys", type.Key);
                AddMethodName("Search");
                _request.Keys = data;
                _request.Distance = param.Source == SourceSearch.From ? type.Distance : type.ToDistance;
                _request.Size = type.Size;
                _httpParams.RequestId = requestId;
                if (param.Source == SourceSearch.From ||
                    (param.Source == SourceSearch.To && type.IsCurrentLocation))
                {
                    var address = param.CurrentAddress;
                    // An IsOrigin current address is treated like a missing one. If the default
                    // address is also null, the location becomes 0, 0.
                    if (address == null || address.IsOrigin())
                    {
                        address = param.DefaultAddress;
                    }
                    _request.Location = new LatLng {Lat = address?.Lat ?? 0, Lng = address?.Lng ?? 0};
                }

                var response = await Request<SearchViewResponse>(_request);
                if (response != null)
                {
                    // The request id kept in HttpParams overwrites whatever RequestId the reply
                    // carried.
                    response.RequestId = _httpParams.RequestId;
                }

                return response;
            }
            catch (Exception e)
            {
                // Any exception, including one rethrown by Request when retries run out, becomes a
                // null result.
                return null;
            }
        }

        /// <summary>
        /// Only Keys is set for Add2Geo. Size, Distance and Location keep their initial values
        /// because each call uses a new controller.
        /// </summary>
        public async Task<SearchViewResponse> GetAddressBySearchStr(string data,
            SearchAutoCompleteConfig type)
        {
            try
            {
                AddUrl(type.Url);
                AddHeaderKey("keys", type.Key);
                AddMethodName("Add2Geo");
                _request.Keys = data;
                return await Request<SearchViewResponse>(_request);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Each failed attempt lowers Retry, and the attempt that brings it to 0 rethrows. With the
        /// default Retry of 1 there is a single attempt; with 3, the third failure rethrows. The
        /// TimeoutException below is reached only when Retry is already 0 or less on entry.
        /// </summary>
        private async Task<TResult> Request<TResult>(object data)
        {
            while (_httpParams.Retry > 0)
            {
                try
                {
                    //Log api
                    _apiLogModelValue.RequestJson = JsonConvert.SerializeObject(data);
                    var content = new System.Net.Http.StringContent(_apiLogModelValue.RequestJson,
                        System.Text.Encoding.UTF8);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    // A new HttpClient is made for each attempt, with the configured base address
                    // and a timeout in milliseconds (6000 by default).
                    var httpClient = new System.Net.Http.HttpClient
                    {
                        BaseAddress = new Uri(_httpParams.Url),
                        Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout)
                    };

                    System.Text.StringBuilder requestHeaders = null;
                    if (_httpParams.RequestHeaders != null && _httpParams.RequestHeaders.Count > 0)
                    {
                        requestHeaders = new System.Text.StringBuilder("Header:[");
                        foreach (var pair in _httpParams.RequestHeaders)
                        {
                            httpClient.DefaultRequestHeaders.Add(pair.Key, pair.Value);
                            // The log text keeps header names and hides their values, for example
                            // Header:[{keys:***}].
                            requestHeaders.Append("{" + pair.Key + ":***}");
                        }

                        requestHeaders.Append("]");
                    }

                    _apiLogModelValue.RequestHeaders = requestHeaders?.ToString();

                    //Log api
                    Logger.Debug(
                        $"Http Search Request = {httpClient.BaseAddress}/{_httpParams.MethodName}?{_apiLogModelValue.RequestJson ?? ""}{_apiLogModelValue.RequestHeaders}",
                        "TAG-API");
                    // The leading slash makes the method name the whole request path on the base
                    // host, for example /Search.
                    var http = await httpClient.PostAsync("/" + _httpParams.MethodName, content);
                    var json = await http.Content.ReadAsStringAsync();

                    // Log Api
                    _apiLogModelValue.ResponseJson = json;
                    Logger.Debug("Http Search Response = " + json, "TAG-API");
                    _apiLogModelValue.Url = _httpParams.Url;
                    _apiLogModelValue.Key = _httpParams.MethodName;
                    // This controller reuses the same ApiLogModel instance, filling it again for
                    // each request before handing it to NetStore.
                    NetStore.AddApiLog(_apiLogModelValue);

                    // Malformed JSON throws here and counts as a failed attempt in the catch
                    // below.
                    return JsonConvert.DeserializeObject<TResult>(json, _defaultSettings);
                }
                catch (Exception e)
                {
                    if (--_httpParams.Retry == 0)
                    {
                        throw;
                    }
                }
            }

            throw new TimeoutException("API- SearchAddress TimeOut " + _httpParams.MethodName +
                                       " => Request nhiều lần mà ko lấy được giá trị");
        }

        private void AddUrl(string baseUrl)
        {
            _httpParams.Url = baseUrl;
        }

        public void AddMethodName(string methodName)
        {
            _httpParams.MethodName = methodName;
        }

        private void AddHeaderKey(string key, string value)
        {
            AddHeader(key, value);
        }

        private void AddHeader(string key, string value)
        {
            // The dictionary is created on first use. An existing key is overwritten, so setting
            // the same header twice replaces its value instead of throwing.
            _httpParams.RequestHeaders = _httpParams.RequestHeaders ?? new Dictionary<string, string>(1);
            if (_httpParams.RequestHeaders.ContainsKey(key))
            {
                _httpParams.RequestHeaders[key] = value;
            }
            else
            {
                _httpParams.RequestHeaders.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Body of both the Search and the Add2Geo calls.
    /// </summary>
    public class SearchViewRequest
    {
        [JsonProperty("keys")] public string Keys { get; set; }

        [JsonProperty("size")] public int Size { get; set; }

        [JsonProperty("distance")] public int Distance { get; set; }

        [JsonProperty("location")] public LatLng Location { get; set; }
    }

    public class SearchViewResponse
    {
        [JsonProperty("Errorcode")] public int Errorcode { get; set; }

        [JsonProperty("State")] public bool State { get; set; }

        [JsonProperty("RequestId")]
        public long RequestId { get; set; }

        [JsonProperty("Data")] public List<AddressItem> Data { get; set; }
    }

    public class AddressItem
    {
        [JsonProperty("Address")] public string Address { get; set; }

        [JsonProperty("Coords")] public List<LatLng> Coords { get; set; }

        [JsonProperty("Kindname")] public string Kindname { get; set; }

        [JsonProperty("Name")] public string Name { get; set; }

        [JsonProperty("Searchstr")] public string Searchstr { get; set; }

        [JsonProperty("Shapeid")] public int Shapeid { get; set; }

        /// <summary>
        /// Returns null when Coords is null or empty, so callers must check for null before reading
        /// Lat or Lng.
        /// </summary>
        public LatLng GetFirstCoords()
        {
            return Coords != null && Coords.Count > 0 ? Coords[0] : null;
        }
    }

    public class LatLng
    {
        [JsonProperty("lat")] public double Lat { get; set; }

        [JsonProperty("lng")] public double Lng { get; set; }
    }

    /// <summary>
    /// Defaults are a 6000 ms timeout, a single attempt, and no URL until AddUrl sets one.
    /// </summary>
    public class HttpParams
    {
        public HttpParams()
        {
            Timeout = 6000;
            Retry = 1;
            Url = null;
        }

        public int Timeout { get; set; }

        public string MethodName { get; set; }

        public string Url { get; set; }

        public int Retry { get; set; }

        public long RequestId { get; set; }

        public Dictionary<string, string> RequestHeaders { get; set; }
    }
}
