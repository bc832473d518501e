/*
 * Looks up address suggestions through an autocomplete HTTP endpoint and turns the JSON reply into
 * a VietMapSearchViewResponse. Get builds an instance from a SearchAutoCompleteConfig,
 * GetSearchAddress picks the search radius, and Request builds the query, sends it and retries on
 * failure. The retry counter and endpoint live in one HttpParams field per instance, so attempts
 * are counted across calls on the same instance.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Shared.Business.Components.Search.ValneFen;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Connect;
using Shared.Core.Log;

namespace Shared.Business.Components.Search.VietMap
{
    public class VietMapSearchAddressController
    {
        /// <summary>
        /// Replies are read with camel-case property names, null values skipped, and dates
        /// converted to local time.
        /// </summary>
        private readonly JsonSerializerSettings _defaultSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore,
            DateTimeZoneHandling = DateTimeZoneHandling.Local
        };

        private readonly HttpParams _httpParams = new HttpParams();


        /// <summary>
        /// Any failure, including running out of retries, is logged and gives null, so callers must
        /// check for null.
        /// </summary>
        public async Task<VietMapSearchViewResponse> GetSearchAddress(string data, SearchAutoCompleteConfig type, SearchAddressPageParams pageParams)
        {
            try
            {
                // This changes the caller's pageParams: From searches use type.Distance, all
                // others use type.ToDistance.
                pageParams.Distance = pageParams.Source == SourceSearch.From ? type.Distance : type.ToDistance;
                return await Request<VietMapSearchViewResponse>(data,type, pageParams);
            }
            catch (Exception ex)
            {
                Logger.Debug("VietMapSearchAddress = ", ex.Message);
            }

            return null;
        }

        private async Task<TResult> Request<TResult>(string data,SearchAutoCompleteConfig type, SearchAddressPageParams pageParams)
        {
            // If Retry is already zero or less, no request is sent and the TimeoutException below
            // is thrown.
            while (_httpParams.Retry > 0)
            {
                try
                {
                    var logModel = new ApiLogModel
                    {
                        Url = _httpParams.Url,
                        Key = _httpParams.MethodName
                    };
                    // The log entry is added before the request, and its request and response text
                    // are filled in later on the same object.
                    NetStore.AddApiLog(logModel);

                    double lat = 0;
                    double lng = 0;
                    // The focus point is the current address, else the default address, skipping
                    // any that is null or IsOrigin; otherwise lat and lng stay 0.
                    if (pageParams.CurrentAddress != null &&
                        !pageParams.CurrentAddress.IsOrigin())
                    {
                        lat = pageParams.CurrentAddress.Lat;
                        lng = pageParams.CurrentAddress.Lng;
                    }
                    else if (pageParams.DefaultAddress != null && !pageParams.DefaultAddress.IsOrigin())
                    {
                        lat = pageParams.DefaultAddress.Lat;
                        lng = pageParams.DefaultAddress.Lng;
                    }

                    var reqBody = $"text={data}"
                                  + $"&size={type.Size} "
                                  + "&api-version=" + type.Version + "&apikey=" + type.Key;
                    // Focus and boundary are added only for a positive latitude, e.g. lat 10.77,
                    // lng 106.7 adds focus.point.lat=10.77&focus.point.lon=106.7.
                    if (lat > 0)
                    {
                        reqBody += "&focus.point.lat=" + lat.ToString(CultureInfo.InvariantCulture).Replace(",", ".")
                                   + "&focus.point.lon=" + lng.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                        // The boundary circle uses the same centre, with the radius chosen in
                        // GetSearchAddress.
                        if(pageParams.Distance > 0)
                        {
                            reqBody += $"&boundary.circle.radius=" + pageParams.Distance
                                       + "&boundary.circle.lat=" + lat.ToString(CultureInfo.InvariantCulture).Replace(",", ".")
                                       + "&boundary.circle.lon=" + lng.ToString(CultureInfo.InvariantCulture).Replace(",", ".");
                        }
                    }

                    var httpContent = new StringContent(string.Empty, Encoding.UTF8);
                    httpContent.Headers.ContentType =
                        new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    // A new client is made for each attempt, with its timeout read from
                    // _httpParams in milliseconds.
                    var httpClient = new HttpClient
                    {
                        BaseAddress = new Uri(_httpParams.Url),
                        Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout)
                    };
                    // The API key is masked so it does not show up in the debug log or the stored
                    // log entry.
                    var logBody = reqBody.Replace("&apikey=" + type.Key, "&apikey=***");
                    Logger.Debug("TAG-API map", $"Http Request = {httpClient.BaseAddress}/{_httpParams.MethodName}?{logBody}");
                    logModel.RequestJson = $"{httpClient.BaseAddress}/{_httpParams.MethodName}?{logBody}";
                   
                    var response = await httpClient.GetAsync($"{httpClient.BaseAddress}/{_httpParams.MethodName}?{reqBody}");
                    var content = await response.Content.ReadAsStringAsync();
                    logModel.ResponseJson = content;
                    
                    Logger.Debug("TAG-API map", "Http Response = " + content);
                    // The body is parsed whatever the HTTP status, so a body that is not valid
                    // JSON throws and counts as a failed attempt.
                    var jObj = JsonConvert.DeserializeObject<TResult>(content, _defaultSettings);
                    return jObj;
                }
                catch (Exception ex)
                {
                    Logger.Debug("VietMapRequest map exception", ex.Message + ex.StackTrace);
                    // The counter is decremented on each failure; at zero the last exception is
                    // rethrown, otherwise the loop tries again.
                    if (--_httpParams.Retry == 0)
                    {
                        throw;
                    }
                }
            }

            throw new TimeoutException("Request nhiều lần không có giá trị");
        }

        /// <summary>
        /// The nested initializer sets properties on the existing HttpParams, so Retry and Timeout
        /// keep their default values; only Url and the fixed "autocomplete" method are set.
        /// </summary>
        public static VietMapSearchAddressController Get(SearchAutoCompleteConfig type)
        {
            return new VietMapSearchAddressController
            {
                _httpParams =
                {
                    Url = type.Url,
                    MethodName = "autocomplete"
                }
            };
        }
    }
}
