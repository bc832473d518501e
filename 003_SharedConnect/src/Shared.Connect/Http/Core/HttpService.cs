/*
 * Sends a POST request with JSON to a service and turns the reply into a typed result, in two
 * versions: one built on HttpClient and one on RestSharp. Both wrap the serialized payload in a
 * private request type, then loop while the retry count is positive. A 404 is rethrown at once,
 * and any other exception uses up one try. Each reply's TimeNow header, when positive, is copied
 * into the shared server time. Unless the call is part of a multi-request, each try registers an
 * ApiLogModel with NetStore and writes request and response text through Log.
 */
using RestSharp;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Core
{
    public class HttpService
    {
        /// <summary>
        /// Used to strip surrounding double quotes from a reply body before deserializing it.
        /// </summary>
        private static readonly char[] QuotationMarks = { '\"' };
        private static readonly string TimeNowKeyHeader = "TimeNow";

        /// <summary>
        /// Posts data and returns the deserialized TResult, or null when the body is empty or
        /// whitespace. With Retry = 3, three failed tries end in a TimeoutException on the third. A
        /// 404 is thrown as HttpStatusException on the first try, with no retry.
        /// </summary>
        public static async Task<TResult> PostAsync<TResult>(object data, HttpParams httpParams) where TResult : class, new()
        {
            var httpRequest = new HttpRequest();
            if (data != null)
                httpRequest.Param = httpParams.IsCrypt ? data.SerializeToString() : data.SerializeToStringNotEncoding();
            while (httpParams.Retry > 0)
            {
                var apiLog = new ApiLogModel();

                // Multi-request calls skip API-log registration and all logging below.
                if (!httpParams.IsMultiRequest)
                {
                    apiLog.Url = httpParams.Url;
                    apiLog.Key = httpParams.RequestUri;
                    NetStore.AddApiLog(apiLog);
                }
                
                try
                {
                    // The body is the JSON of the HttpRequest wrapper, not of data itself.
                    var content = new StringContent(JsonConvert.SerializeObject(httpRequest), Encoding.UTF8);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    // A new client is built on each try, with the timeout taken as milliseconds.
                    HttpClient client = new HttpClient
                    {
                        BaseAddress = new Uri(httpParams.Url),
                        Timeout = TimeSpan.FromMilliseconds(httpParams.Timeout)
                    };
                    client.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.AcceptCharset.Add(
                        new StringWithQualityHeaderValue("UTF-8"));

                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.RequestJson = JsonConvert.SerializeObject(data);
                        Log("API-Request", $"{client.BaseAddress}/{httpParams.RequestUri}?{apiLog.RequestJson}{apiLog.RequestHeaders}");
                    }

                    // Only 404 is treated as an error here. Other status codes fall through and
                    // their body is parsed like a success.
                    var response = await client.PostAsync(httpParams.RequestUri, content);
                    if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        throw new HttpStatusException(System.Net.HttpStatusCode.NotFound, "Api Not Found 404");
                    }
                    if (response.Headers != null && response.Headers.Contains(TimeNowKeyHeader))
                    {
                        // A header value that is not a number makes Convert throw. The general
                        // catch below treats that as a failed try and retries it.
                        var timeNow = Convert.ToInt64(response.Headers.GetValues(TimeNowKeyHeader).First());
                        if (timeNow > 0)
                        {
                            Shared.Core.CoreStore.Current.ServerTime = timeNow;
                        }
                    }

                    StringBuilder responseHeaderBuider = null;
                    if (response.Headers != null && response.Headers.Any())
                    {
                        responseHeaderBuider = new StringBuilder("Header:[");
                        foreach (var item in response.Headers)
                        {
                            client.DefaultRequestHeaders.TryAddWithoutValidation(item.Key, item.Value);
                            responseHeaderBuider.Append("{" + $"{item.Key}:{item.Value}" + "}");
                        }
                        responseHeaderBuider.Append("]");
                    }
                    var returnResult = await response.Content.ReadAsStringAsync();
                    // Removes every leading and trailing quote, so a body of "abc" wrapped in
                    // quotes becomes abc.
                    returnResult = returnResult.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);
                    var resultObj = default(TResult);
                    if (!string.IsNullOrWhiteSpace(returnResult))
                    {
                        resultObj = httpParams.IsCrypt
                            ? returnResult.Deserialize<TResult>()
                            : returnResult.DeserializeNotEncoding<TResult>();
                    }
                    
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.ResponseJson = JsonConvert.SerializeObject(resultObj);
                        apiLog.ResponseHeaders = responseHeaderBuider?.ToString();
                        Log("API Response", $"{httpParams.RequestUri} = {apiLog.ResponseJson}");
                    }

                    return resultObj;
                }
                catch (HttpStatusException httpException)
                {
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.ResponseJson = httpException.Message;
                        Log("API-Response Exception", httpException.Message);
                    }

                    throw;
                }
                catch (Exception ex)
                {
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.ResponseJson = ex.Message;
                        Log("API-Response Exception", ex.Message);
                    }

                    httpParams.Retry--;
                    if (httpParams.Retry == 0)
                        throw new TimeoutException("Request nhiều lần không có giá trị");
                }
            }

            // Reached only when Retry is zero or negative on entry, because a try that brings it
            // to zero throws from inside the catch.
            Log("API-Response", "Request nhiều lần không có giá trị");
            throw new TimeoutException("Request nhiều lần không có giá trị");
        }

        /// <summary>
        /// Works like PostAsync but sends through RestSharp against the full URL (Url + "/" +
        /// RequestUri). Unlike PostAsync, any non-success status fails the try, not only 404.
        /// </summary>
        public static async Task<TResult> PostAsyncByRestSharp<TResult>(object data, HttpParams httpParams) where TResult : class, new()
        {
            var httpRequest = new HttpRequest();
            if (data != null)
                httpRequest.Param = httpParams.IsCrypt ? data.SerializeToString() : data.SerializeToStringNotEncoding();
            // Serialized once, outside the loop, so each retry sends the same JSON string.
            var jsonData = JsonConvert.SerializeObject(httpRequest);
            while (httpParams.Retry > 0)
            {
                var apiLog = new ApiLogModel();
                if (!httpParams.IsMultiRequest)
                {
                    apiLog.Url = httpParams.Url;
                    apiLog.Key = httpParams.RequestUri;
                    NetStore.AddApiLog(apiLog);
                }
                try
                {
                    // The timeout value is handed to RestSharp as it stands, with no unit
                    // conversion.
                    var client = new RestClient(httpParams.Url + "/" + httpParams.RequestUri)
                    {
                        Timeout = httpParams.Timeout,
                    };
                    var request = new RestRequest(Method.POST);
                    request.AddJsonBody(jsonData);
                    
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.RequestJson = JsonConvert.SerializeObject(data);
                        Log("API-Request", $"{client.BaseUrl}?{apiLog.RequestJson}{apiLog.RequestHeaders}");
                    }
                    
                    var getResponse = await client.ExecuteAsync(request);
                    // Non-success replies are sorted into three cases: 404 becomes
                    // HttpStatusException and is not retried. A transport error is rethrown, and
                    // any other status throws with the body as its message. The last two are
                    // retried.
                    if (!getResponse.IsSuccessful)
                    {
                        if (getResponse.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            throw new HttpStatusException(System.Net.HttpStatusCode.NotFound, "Api Not Found 404");
                        }
                        if (getResponse.ErrorException != null)
                        {
                            throw getResponse.ErrorException;
                        }
                        throw new Exception(getResponse.Content);
                    }

                    // Picks the first header named exactly TimeNow; a non-numeric value throws and
                    // counts as a failed try.
                    var headerTimeKey = getResponse.Headers?.FirstOrDefault(x => x.Name == TimeNowKeyHeader);
                    if (headerTimeKey != null && headerTimeKey.Value != null)
                    {
                        var serverTime = Convert.ToInt64(headerTimeKey.Value);
                        if (serverTime > 0)
                        {
                            Shared.Core.CoreStore.Current.ServerTime = serverTime;
                        }
                    }
                    
                    var returnResult = getResponse.Content;
                    returnResult = returnResult.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);
                    var resultObj = default(TResult);
                    if (!string.IsNullOrWhiteSpace(returnResult))
                    {
                        resultObj = httpParams.IsCrypt
                            ? returnResult.Deserialize<TResult>()
                            : returnResult.DeserializeNotEncoding<TResult>();
                    }

                    // Unlike PostAsync, headers are only formatted for the log and are not copied
                    // onto any client.
                    StringBuilder responseHeaderBuider = null;
                    if (getResponse.Headers != null && getResponse.Headers.Any())
                    {
                        responseHeaderBuider = new StringBuilder("Header:[");
                        foreach (var item in getResponse.Headers)
                        {
                            responseHeaderBuider.Append("{" + $"{item.Name}:{item.Value}" + "}");
                        }

                        responseHeaderBuider.Append("]");
                    }
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.ResponseJson = JsonConvert.SerializeObject(resultObj);
                        apiLog.ResponseHeaders = responseHeaderBuider?.ToString();
                        Log("TAG-API", $"{httpParams.RequestUri} Response = {apiLog.ResponseJson}");
                    }
                    return resultObj;
                }
                catch (HttpStatusException httpException)
                {
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.ResponseJson = httpException.Message;
                        Log("API-Response", "Exception: " + httpException.Message);
                    }

                    throw;
                }
                catch (Exception ex)
                {
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLog.ResponseJson = ex.Message;
                        Log("API-Response", "RestSharp Exception: " + ex.Message);
                    }

                    // When the last try fails, the TimeoutException carries that try's error
                    // message rather than the fixed message.
                    httpParams.Retry--;
                    if (httpParams.Retry == 0)
                        throw new TimeoutException(ex.Message);
                }
            }

            // Reached only if Retry was zero or negative before the first try.
            Log("API-Response RestSharp Exception", "Request nhiều lần không có giá trị");
            throw new TimeoutException("Request nhiều lần không có giá trị");
        }

        /// <summary>
        /// Writes to the log file when NetStore.Current.IsWriteLogApi is set, and otherwise to
        /// debug output. The optional exception is passed to the logger either way.
        /// </summary>
        public static void Log(string tag, object log, Exception e = null)
        {
            if (NetStore.Current.IsWriteLogApi)
                Shared.Core.Log.Logger.WriteFile(tag, log, e);
            else
                Shared.Core.Log.Logger.Debug(tag, log, e);
        }

        #region Model

        /// <summary>
        /// Wire wrapper: JSON output holds only Param, the already-serialized payload string.
        /// </summary>
        private class HttpRequest
        {
            [JsonProperty("Param")]
            public string Param { get; set; }

            /// <summary>
            /// Excluded from JSON, so Data is never sent.
            /// </summary>
            [JsonIgnore]
            public object Data { get; set; }
        }

        #endregion
    }
}
