/*
 * Builds and runs a single JSON call to a search service over RestSharp, configured through
 * chained setters and then started by an OnComplete overload or by Post. OnComplete runs
 * RequestObject, which shows an optional wait popup and calls RequestSharpByJson to send the
 * request and parse an HttpResponse envelope. It then dispatches one of the completion, no-result
 * or error callbacks to the main thread, followed by the finish callback. Post uses the same
 * sender but returns the envelope to the caller. Settings live in HttpParams and the instance
 * fields, so a configured instance carries them into every later call.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Essentials;

namespace Shared.Connect.BASearch
{
    public abstract class AbstractSearchServiceAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {
        private const string Tag = "BaSearchHttpJsonAction";
        /// <summary>
        /// Callbacks and predicates set by the fluent methods. Any of them may stay null, and
        /// RequestObject checks each one before relying on it.
        /// </summary>
        private Action<HttpResponse<TResult>> _noResultAction;
        private Predicate<HttpResponse<TResult>> _isFail;
        private Predicate<HttpResponse<TResult>> _isNoResult;
        private Action _finishAction;

        /// <summary>
        /// RequestSharpByJson and Post read this field directly. The constructor's SetRequestUri
        /// call creates it through the HttpParams getter, so it is non-null after construction.
        /// </summary>
        private HttpParams _httpParams;
        /// <summary>
        /// Envelope that RequestObject sends; set it with OnSubscribe before calling OnComplete.
        /// Post ignores it and sends its own argument.
        /// </summary>
        private HttpRequest<TRequest, HttpHeader> _request;
        private bool _isWaiting;
        private string _waitingMessage;

        /// <summary>
        /// Used only to parse responses: camelCase names apply to properties without a JsonProperty
        /// attribute, times are converted to local time, and nulls are ignored.
        /// </summary>
        private readonly JsonSerializerSettings _defaultSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            DateTimeZoneHandling = DateTimeZoneHandling.Local,
            NullValueHandling = NullValueHandling.Ignore,
        };

        public HttpParams HttpParams
        {
            // Runs on every read, so a blank Url, including one set by SetUrl(""), is replaced
            // with NetStore.Current.Http the next time the getter runs.
            get
            {
                _httpParams ??= new HttpParams();
                if (string.IsNullOrWhiteSpace(_httpParams.Url))
                {
                    _httpParams.Url = NetStore.Current.Http;
                }

                return _httpParams;
            }
            set => _httpParams = value;
        }

        /// <summary>
        /// Because this runs in the base constructor, an overridden GetRequestUri executes before
        /// the subclass constructor body and must not depend on state that body sets.
        /// </summary>
        protected AbstractSearchServiceAction()
        {
            InitMethodName();
        }

        private void InitMethodName()
        {
            SetRequestUri(GetRequestUri());
        }

        /// <summary>
        /// Derives the route from the runtime type, so an empty subclass only needs its type.
        /// Override to supply a fixed path.
        /// </summary>
        protected virtual string GetRequestUri()
        {
            return HttpUtils.GetRouteName(GetType());
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetRequestUri(string requestUri)
        {
            // The request goes to Url + "/" + RequestUri.
            HttpParams.RequestUri = requestUri;
            return this;
        }

        /// <summary>
        /// True suppresses the API log entry and the request and response logging in
        /// RequestSharpByJson.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsMultiRequest(bool isMulti)
        {
            HttpParams.IsMultiRequest = isMulti;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetUrl(string url)
        {
            HttpParams.Url = url;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetRetry(int count)
        {
            HttpParams.Retry = count;
            return this;
        }

        /// <summary>
        /// When enabled, WaitDialog shows the message set by SetWaitingMessage, or WaitCircle is
        /// shown if that message is blank. Both are closed with LfPopupPage.DismissAsync.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsWaiting(bool b)
        {
            _isWaiting = b;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetWaitingMessage(string msg)
        {
            _waitingMessage = msg;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> OnFinish(Action action)
        {
            _finishAction = action;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> OnNoResult(Action<HttpResponse<TResult>> action)
        {
            _noResultAction = action;
            return this;
        }

        /// <summary>
        /// Checked before ErrorCode, so a predicate returning true reports InvalidData even when
        /// ErrorCode is Ok.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsError(Predicate<HttpResponse<TResult>> action)
        {
            _isFail = action;
            return this;
        }

        /// <summary>
        /// Has effect only when an OnNoResult handler is also set; otherwise a matching response
        /// falls through to the ErrorCode check.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsNoResult(Predicate<HttpResponse<TResult>> action)
        {
            _isNoResult = action;
            return this;
        }

        private Action<BAErrorCode, HttpResponse<TResult>> ErrorAction { get; set; }

        /// <summary>
        /// The handler receives the state chosen by RequestObject plus the envelope. For a 404,
        /// state is Exception while result.ErrorCode is NotFoundError.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> OnError(Action<BAErrorCode, HttpResponse<TResult>> action)
        {
            ErrorAction = action;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> OnSubscribe(HttpRequest<TRequest, HttpHeader> data)
        {
            _request = data;
            return this;
        }

        /// <summary>
        /// Rewraps the envelope with the base header type. Headers are read by reflection on their
        /// runtime type, so properties of a derived header still become HTTP headers.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> OnSubscribe<THeader>(HttpRequest<TRequest, THeader> data)
            where THeader : HttpHeader
        {
            _request = new HttpRequest<TRequest, HttpHeader>
            {
                Body = data.Body,
                Headers = data.Headers
            };
            return this;
        }

        /// <summary>
        /// Each overload adapts its callback to RequestObject's three-argument form. The returned
        /// Task completes once the callbacks are handed to the main thread, not necessarily after
        /// they have run.
        /// </summary>
        public async Task OnComplete(Action<TResult> action)
        {
            await RequestObject((result, httpAction, requestId) => { action?.Invoke(result); });
        }

        /// <summary>
        /// The string is HttpParams.HeaderRequest?.RequestCode at completion time and may be null.
        /// </summary>
        public async Task OnComplete(Action<TResult, string> action)
        {
            await RequestObject((result, httpAction, id) => { action?.Invoke(result, id); });
        }

        public async Task OnComplete(Action<TResult, AbstractSearchServiceAction<TRequest, TResult>> action)
        {
            await RequestObject((result, httpAction, requestId) => { action?.Invoke(result, httpAction); });
        }

        public async Task OnComplete(Action<TResult, AbstractSearchServiceAction<TRequest, TResult>, string> action)
        {
            await RequestObject((result, httpAction, requestId) =>
            {
                action?.Invoke(result, httpAction, requestId);
            });
        }

        /// <summary>
        /// Substitutes a minimal failed envelope when none is given, so the error handler never
        /// gets null. The finish action always runs after the error handler, on the main thread.
        /// </summary>
        private void ProcessErrorAction(BAErrorCode state, HttpResponse<TResult> result)
        {
            if (result == null)
            {
                result = new HttpResponse<TResult>
                {
                    ErrorCode = state,
                    Status = false,
                    RequestId = HttpParams.HeaderRequest?.RequestCode
                };
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                ErrorAction?.Invoke(state, result);
                _finishAction?.Invoke();
            });
        }

        /// <summary>
        /// The caller must ensure _noResultAction is set; both call sites in RequestObject check it
        /// first.
        /// </summary>
        private void ProcessNoResultAction(HttpResponse<TResult> result)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _noResultAction.Invoke(result);
                _finishAction?.Invoke();
            });
        }

        /// <summary>
        /// Outcome order: null response, then the IsError predicate, then the IsNoResult predicate,
        /// then ErrorCode != Ok, then success. For example, a response with ErrorCode Ok and a
        /// matching IsError predicate ends in the error handler with InvalidData.
        /// </summary>
        private async Task RequestObject(Action<TResult, AbstractSearchServiceAction<TRequest, TResult>, string> completedAction = null)
        {
            // The popup is shown outside the try, so a failure while showing it reaches the
            // OnComplete caller and no callback runs.
            if (_isWaiting)
            {
                if (!string.IsNullOrWhiteSpace(_waitingMessage))
                {
                    await WaitDialog.Show(_waitingMessage);
                }
                else
                {
                    await WaitCircle.Show();
                }
            }
            try
            {
                // Reading through the HttpParams getter here also applies the default Url before
                // RequestSharpByJson reads the field directly.
                HttpParams.LogTag = "TAG-API SharpJson(" + HttpParams.HeaderRequest?.RequestCode + ")";
                var response = await RequestSharpByJson<HttpResponse<TResult>>(_request);

                // Dismissed before any callback is queued, so handlers never run with the popup
                // still on screen.
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // Null comes from an empty body or a literal null. It goes to the no-result
                // handler when one exists, otherwise to the error handler as NullableResult.
                if (response == null)
                {
                    if (_noResultAction != null)
                    {
                        ProcessNoResultAction(new HttpResponse<TResult>
                        {
                            ErrorCode = BAErrorCode.NoResult,
                            Status = false,
                            RequestId = HttpParams.HeaderRequest?.RequestCode
                        });
                        return;
                    }

                    ProcessErrorAction(BAErrorCode.NullableResult, new HttpResponse<TResult>
                    {
                        ErrorCode = BAErrorCode.NullableResult,
                        Status = false,
                        RequestId = HttpParams.HeaderRequest?.RequestCode
                    });
                    return;
                }

                if (_isFail != null && _isFail(response))
                {
                    ProcessErrorAction(BAErrorCode.InvalidData, response);
                    return;
                }

                if (_noResultAction != null && _isNoResult != null && _isNoResult(response))
                {
                    ProcessNoResultAction(response);
                    return;
                }

                // Any server code other than Ok is passed through unchanged as both the state and
                // the envelope's ErrorCode.
                if (response.ErrorCode != BAErrorCode.Ok)
                {
                    ProcessErrorAction(response.ErrorCode, response);
                    return;
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Data may be null if the envelope carried none; the handler must allow for
                    // that.
                    completedAction?.Invoke(response.Data, this, HttpParams.HeaderRequest?.RequestCode);
                    _finishAction?.Invoke();
                });
            }
            catch (HttpStatusException e)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // RequestSharpByJson throws this only for a 404, so ErrorCode here is normally
                // NotFoundError.
                var isNotFoundApi = e.StatusCode == HttpStatusCode.NotFound;
                ProcessErrorAction(BAErrorCode.Exception, new HttpResponse<TResult>
                {
                    ErrorCode = isNotFoundApi ? BAErrorCode.NotFoundError : BAErrorCode.Exception,
                    Status = false,
                    RequestId = HttpParams.HeaderRequest?.RequestCode
                });
            }
            catch (TimeoutException)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // RequestSharpByJson wraps every failure other than a 404 in TimeoutException.
                // Network errors, other HTTP errors and JSON parse errors therefore all arrive
                // here as TimeOut.
                ProcessErrorAction(BAErrorCode.TimeOut, new HttpResponse<TResult>
                {
                    ErrorCode = BAErrorCode.TimeOut,
                    Status = false,
                    RequestId = HttpParams.HeaderRequest?.RequestCode
                });
            }
            catch (Exception)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // Catches anything else raised inside the try, such as a failure in the popup
                // dismissal.
                ProcessErrorAction(BAErrorCode.Exception, new HttpResponse<TResult>
                {
                    ErrorCode = BAErrorCode.Exception,
                    Status = false,
                    RequestId = HttpParams.HeaderRequest?.RequestCode
                });
            }
        }

        /// <summary>
        /// Builds a RestClient for Url/RequestUri with the configured Timeout. GET sends the body
        /// as query parameters, and other methods send it as a JSON body. The response is checked,
        /// stripped of surrounding quotes and deserialized into TRet.
        /// </summary>
        private async Task<TRet> RequestSharpByJson<TRet>(HttpRequest<TRequest, HttpHeader> data)
            where TRet : class, new()
        {
            // Only Get and Put are told apart; any other HttpMethod, for example Delete, is sent
            // as POST.
            var isGet = _httpParams.HttpMethod == HttpMethod.Get;

            var apiLogModel = new ApiLogModel();
            // For single requests, an ApiLogModel is registered before sending and filled in with
            // headers, request text and response as the call progresses.
            if (!_httpParams.IsMultiRequest)
            {
                apiLogModel.Url = _httpParams.Url;
                apiLogModel.Key = _httpParams.RequestUri;
                NetStore.AddApiLog(apiLogModel);
            }

            try
            {
                var client = new RestClient(_httpParams.Url + @"/" + _httpParams.RequestUri)
                {
                    Timeout = _httpParams.Timeout
                };

                string sendJson;
                RestRequest request;
                if (isGet)
                {
                    request = new RestRequest();
                    // sendJson from ConvertJsonToUrlQuery is used only for logging; the parameters
                    // actually sent come from UpdateQueryString.
                    UpdateQueryString(request, data.Body);

                    sendJson = data.ConvertJsonToUrlQuery();
                }
                else
                {
                    // Serialized with default JsonConvert settings rather than _defaultSettings,
                    // so properties without a JsonProperty attribute keep their C# names.
                    sendJson = JsonConvert.SerializeObject(data.Body);

                    var method = Method.POST;
                    if (_httpParams.HttpMethod == HttpMethod.Put)
                    {
                        method = Method.PUT;
                    }

                    request = new RestRequest(method);
                    request.AddJsonBody(sendJson);
                }

                StringBuilder headerAppendLog = null;
                // Each header property becomes an HTTP header named by its JsonProperty key, with
                // the value masked in the log. For example, ApiKey="k" sends header ApiKey: k and
                // logs Header:[{ApiKey:***}]. A null property value throws on ToString, is logged
                // and is skipped.
                if (data.Headers != null)
                {
                    headerAppendLog = new StringBuilder("Header:[");
                    foreach (var propertyInfo in data.Headers.GetType().GetProperties())
                    {
                        try
                        {
                            var keyName = propertyInfo.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName ??
                                          propertyInfo.Name;
                            var value = propertyInfo.GetValue(data.Headers, null).ToString();

                            request.AddHeader(keyName, value);
                            headerAppendLog.Append("{" + keyName + ":***}");
                        }
                        catch (Exception e)
                        {
                            Log("data.Headers => propertyInfo.Name = " + propertyInfo.Name + "; e = " + e.Message);
                        }
                    }

                    headerAppendLog.Append("]");
                }

                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.RequestHeaders = headerAppendLog?.ToString();
                    apiLogModel.RequestJson = sendJson;
                    Log(
                        $"{client.BaseUrl}?{apiLogModel.RequestJson}{apiLogModel.RequestHeaders}");
                }

                var response = await client.ExecuteAsync(request);
                // A 404 becomes HttpStatusException. A transport error is rethrown, and any other
                // failure becomes an Exception carrying the body. The outer catch then turns the
                // last two into TimeoutException.
                if (!response.IsSuccessful)
                {
                    //Throw Exception for Handel
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        throw new HttpStatusException(HttpStatusCode.NotFound, "Api Not Found 404");
                    }

                    if (response.ErrorException != null)
                    {
                        throw response.ErrorException;
                    }

                    throw new Exception(response.Content);
                }

                var strValue = response.Content;
                // Removes all leading and trailing double quotes, so a body of "abc" becomes abc
                // before parsing.
                strValue = strValue.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.ResponseJson = strValue;
                    Log(
                        _httpParams.RequestUri + " Response = " + apiLogModel.ResponseJson);
                }

                return JsonConvert.DeserializeObject<TRet>(strValue, _defaultSettings);
            }
            catch (HttpStatusException e)
            {
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.RequestJson = e.Message;
                    Log(
                        "Exception: " + e.Message);
                }

                throw;
            }
            catch (Exception e)
            {
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.RequestJson = e.Message;
                    Log("Exception: " + e.Message);
                }

                throw new TimeoutException(e.Message);
            }
        }

        /// <summary>
        /// Each public property becomes a parameter named by its JsonProperty key or its C# name,
        /// with the value's ToString as the value. For example, an Add2GeoRequest with Keys="x"
        /// gives keys=x. Null values throw inside the try, are logged and are left out.
        /// </summary>
        private static void UpdateQueryString(IRestRequest request, object obj)
        {
            foreach (var propertyInfo in obj.GetType().GetProperties())
            {
                try
                {
                    var keyName = propertyInfo.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName;
                    request.AddParameter(keyName ?? propertyInfo.Name,
                        propertyInfo.GetValue(obj, null).ToString());
                }
                catch (Exception e)
                {
                    Log("UpdateQueryString Mapping => propertyInfo.Name = " + propertyInfo.Name + "; e = " +
                        e.Message);
                }
            }
        }

        /// <summary>
        /// Forces POST and leaves that method stored in _httpParams for later calls on this
        /// instance. It never calls the callbacks and reports every outcome through the returned
        /// envelope. A null reply or any failure other than a 404 gives NullableResult, a non-Ok
        /// code gives an envelope with only that code and RequestId, and a 404 gives NotFoundError.
        /// </summary>
        public async Task<HttpResponse<TResult>> Post(HttpRequest<TRequest, HttpHeader> request)
        {
            try
            {
                if (_isWaiting)
                {
                    if (!string.IsNullOrWhiteSpace(_waitingMessage))
                    {
                        await WaitDialog.Show(_waitingMessage);
                    }
                    else
                    {
                        await WaitCircle.Show();
                    }
                }

                _httpParams.HttpMethod = HttpMethod.Post;
                var obj = await RequestSharpByJson<HttpResponse<TResult>>(request);
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                if (obj == null)
                {
                    return new HttpResponse<TResult>
                    {
                        ErrorCode = BAErrorCode.NullableResult,
                        RequestId = HttpParams.HeaderRequest?.RequestCode
                    };
                }

                if (obj.ErrorCode != BAErrorCode.Ok)
                {
                    return new HttpResponse<TResult>
                    {
                        ErrorCode = obj.ErrorCode,
                        RequestId = HttpParams.HeaderRequest?.RequestCode
                    };
                }

                return obj;
            }
            catch (HttpStatusException ex)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                var isNotFoundApi = ex.StatusCode == HttpStatusCode.NotFound;
                return new HttpResponse<TResult>
                {
                    ErrorCode = isNotFoundApi ? BAErrorCode.NotFoundError : BAErrorCode.Exception,
                    RequestId = HttpParams.HeaderRequest?.RequestCode
                };
            }
            catch (Exception)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                return new HttpResponse<TResult>
                {
                    ErrorCode = BAErrorCode.NullableResult,
                    RequestId = HttpParams.HeaderRequest?.RequestCode
                };
            }
        }

        /// <summary>
        /// Characters removed from both ends of each response body before deserialization.
        /// </summary>
        private static readonly char[] QuotationMarks = { '"' };

        private static void Log(object log, Exception e = null)
        {
            Logger.Debug(Tag, log, e);
        }
    }
}
