/*
 * Base for API calls that POST a JSON body and receive an HttpResponse wrapping TResult; callers
 * configure each call through chained setters. The constructor fills HttpParams with the server
 * URL from NetStore, a request code taken from the current time in milliseconds, and a RequestUri
 * of 'api/' plus GetMethodName. OnComplete, OnResponse and OnResponseData run RequestObject on a
 * worker task. RequestObject calls DoRequest, which posts with retries through
 * PostAsyncByRestSharp and ConvertResponse, then posts the error, no-result or completion callback
 * to the main thread, followed by FinishAction. Post skips the callbacks and returns the response
 * directly.
 */
using Newtonsoft.Json;
using RestSharp;
using Shared.Connect.Model;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Connect.ApiCore
{
    public abstract class HttpJsonAction<TRequest, TResult> where TRequest : class, new() where TResult : class, new()
    {
        private const string LanguageHeaderKey = "Language";
        private static readonly char[] QuotationMarks = { '"' };

        /// <summary>
        /// Called instead of the completion callback when _isNoResult accepts a successful
        /// response; both must be set for that path.
        /// </summary>
        protected Action<HttpResponse<TResult>> NoResultAction;
        /// <summary>
        /// When this predicate returns true, a successful response is turned into an InvalidData
        /// error.
        /// </summary>
        protected Predicate<HttpResponse<TResult>> IsFail;
        protected Predicate<HttpResponse<TResult>> _isNoResult;
        protected Action FinishAction;
        protected Action StartAction;
        /// <summary>
        /// When set, replaces NetStore.Current.OnEventValidApi as the expired-token check on error
        /// responses.
        /// </summary>
        private Func<HttpResponse<TResult>, bool> _authenticate;
        private Action<ErrorCode, HttpResponse<TResult>> ErrorAction { get; set; }

        public TRequest Request { get; private set; }
        public HttpResponse<TResult> Response { get; private set; }

        protected HttpParams HttpParams { get; set; }

        /// <summary>
        /// InitMethodName calls the virtual GetMethodName here, so an override runs before the
        /// derived constructor body and must not depend on its fields.
        /// </summary>
        protected HttpJsonAction()
        {
            // The request code defaults to the current time in milliseconds and is the fallback
            // RequestCode of responses; OnSubscribeId replaces it.
            HttpParams = new HttpParams
            {
                Url = NetStore.Current.Http,
                HeaderRequest = new HttpHeaderRequest
                {
                    RequestCode = DateTimeExtender.CurrentMillis(DateTime.Now).ToString()
                }
            };

            InitMethodName();
        }

        private void InitMethodName()
        {
            var methodName = GetMethodName();

            SetMethodName(methodName);
        }

        /// <summary>
        /// By default the name comes from the concrete type through HttpUtils; an override
        /// returning an empty string gives a RequestUri of just 'api/'.
        /// </summary>
        protected virtual string GetMethodName()
        {
            return HttpUtils.GetMethodName(GetType());
        }

        public HttpJsonAction<TRequest, TResult> SetTimeout(int timeout)
        {
            HttpParams.Timeout = timeout;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> IsMultiRequest(bool isMulti = true)
        {
            HttpParams.IsMultiRequest = isMulti;
            return this;
        }

        private HttpJsonAction<TRequest, TResult> SetMethodName(string methodName)
        {
            HttpParams.RequestUri = "api/" + methodName;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> SetUrl(string url)
        {
            HttpParams.Url = url;
            return this;
        }

        /// <summary>
        /// Số lần request khi gặp sự cố mất kết nối (Requese như thường nếu không gặp sự cố)
        /// </summary>
        public HttpJsonAction<TRequest, TResult> SetRetry(int count)
        {
            // The retry loops run while Retry is above 0, so a value of 0 or less sends no request
            // and yields a timeout failure. Each failed attempt consumes one from this value,
            // which is shared across calls on the same instance.
            HttpParams.Retry = count;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> IsWaiting(bool b = true)
        {
            HttpParams.IsWaiting = b;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> SetWaitingMessage(string msg)
        {
            HttpParams.WaitingMessage = msg;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnStart(Action action)
        {
            StartAction = action;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnSubscribeId(string id)
        {
            HttpParams.HeaderRequest.RequestCode = id;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnFinish(Action action)
        {
            FinishAction = action;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnNoResult(Action<HttpResponse<TResult>> action)
        {
            NoResultAction = action;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> IsError(Predicate<HttpResponse<TResult>> action)
        {
            IsFail = action;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> IsNoResult(Predicate<HttpResponse<TResult>> action)
        {
            _isNoResult = action;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnError(Action<ErrorCode, HttpResponse<TResult>> action)
        {
            ErrorAction = action;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnAuthenticate(Func<HttpResponse<TResult>, bool> authenticate)
        {
            _authenticate = authenticate;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> SetHeader(HttpHeaderRequest headerRequest)
        {
            HttpParams.HeaderRequest = headerRequest;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> AddHeaderState(HeaderRequestStatus status)
        {
            HttpParams.HeaderRequest.State = BitUtils.AddFlag(HttpParams.HeaderRequest.State, status);
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnSubscribe(TRequest data)
        {
            // Same effect as OnRequest: sets the body that RequestObject sends.
            Request = data;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnRequest(TRequest data)
        {
            Request=data;
            return this;
        }

        /// <summary>
        /// Request thành công sẽ gọi hàm result 
        /// Request thất bại do lỗi client hoặc server sẽ gọi hàm báo lỗi
        /// </summary>

        public async Task OnComplete(Action<TResult> action)
        {
          
            // Task.Run moves the request off the calling thread. The await ends when RequestObject
            // returns, but the callbacks are only queued with BeginInvokeOnMainThread and may run
            // later. Data may be null here even on success.
            await Task.Run(() => RequestObject(
                (response, requestId) =>
                {
                    action?.Invoke(response.Data);
                }));
        }

        /// <summary>
        /// Request thành công sẽ gọi hàm result 
        /// Request thất bại  do lỗi client hoặc server vẫn chạy bình Thường
        /// </summary>
        public async Task OnResponse(Action<HttpResponse<TResult>> action)
        {
            // The whole response is passed on success, so callers can read its ErrorCode and
            // RequestCode; failures still go to OnError, not here.
            await Task.Run(() => RequestObject(
                (response, requestId) =>
                {
                    action?.Invoke(response);
                }));
        }
        /// <summary>
        /// Request thành công sẽ gọi hàm result 
        /// Request thất bại do lỗi client hoặc server đều chuyển sang hàm OnError.
        /// Response dư liệu Null cũng chuyển sang hàm OnError
        /// </summary>
        public async Task OnResponseData(Action<TResult> action)
        {
         
            await Task.Run(() => RequestObject(
                (response, requestId) =>
                {
                    // A successful response with null Data is reported as InvalidData through the
                    // error callback, and the server message is kept.
                    if (response.Data == null)
                    {
                        response.ErrorCode = ErrorCode.InvalidData;
                        ProcessErrorAction(response);
                        return;
                    }
                    action?.Invoke(response.Data);
                }));
        }

        /// <summary>
        /// Request thành công sẽ gọi hàm result 
        /// Request thất bại do lỗi client hoặc server sẽ gọi hàm OnError
        /// Hàm trả về HttpJsonAction để dễ dàng add sự kiện tiếp theo
        /// </summary>
        public async Task OnComplete(Action<TResult, HttpJsonAction<TRequest, TResult>> action)
        {
         
            await Task.Run(() => RequestObject(
                (response, requestId) =>
                {
                    action?.Invoke(response.Data, this);
                }));
        }

        public async Task OnComplete(Action<TResult, HttpJsonAction<TRequest, TResult>, string> action)
        {
            await Task.Run(() => RequestObject(
                (response, httpAction) =>
                {
                    // The third argument prefers the request code in the response and falls back
                    // to the header code; DoRequest already fills a blank one.
                    action?.Invoke(response.Data, this, response.RequestCode ?? HttpParams.HeaderRequest?.RequestCode);
                }));
        }

        /// <summary>
        /// The error, no-result and completion handlers all post to the main thread and run
        /// FinishAction after their own callback.
        /// </summary>
        protected void ProcessErrorAction(HttpResponse<TResult> response)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ErrorAction?.Invoke(response.ErrorCode, response);
                FinishAction?.Invoke();
            });
        }

        private void ProcessCompleteAction(Action<HttpResponse<TResult>, string> completedAction, HttpResponse<TResult> response)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                completedAction?.Invoke(response, response.RequestCode);
                FinishAction?.Invoke();
            });
        }

        protected void ProcessNoResultAction(HttpResponse<TResult> response)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Callers check NoResultAction for null before calling this.
                NoResultAction(response);
                FinishAction?.Invoke();
            });
        }

        /// <summary>
        /// Order matters here. Errors first go through the expired-token check; when it returns
        /// true, only FinishAction runs and ErrorAction does not. On success, the API version is
        /// updated before IsFail and IsNoResult are tested, so a response they reject still raises
        /// the stored version.
        /// </summary>
        protected virtual async Task RequestObject(Action<HttpResponse<TResult>, string> completedAction)
        {
            await MainThread.InvokeOnMainThreadAsync(() => StartAction?.Invoke());

            if (HttpParams.IsWaiting)
            {
                await MainThread.InvokeOnMainThreadAsync(() => WaitDialog.Show(HttpParams.WaitingMessage));
            }
         
            // DoRequest turns exceptions into error responses, so the dismissal below also runs
            // after failures.
            var response = await DoRequest(Request);
           
            if (HttpParams.IsWaiting)
            {
                await MainThread.InvokeOnMainThreadAsync(() => LfPopupPage.DismissAsync());
                
            }
            try
            {
                if (response.IsError())
                {
                    if (IsProcessExpiredTokenApi(response))
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            FinishAction?.Invoke();
                        });
                        return;
                    }

                    ProcessErrorAction(response);
                    return;
                }

                UpdateApiVersion(response);

                if (IsFail != null && IsFail(response))
                {
                    response.ErrorCode = ErrorCode.InvalidData;
                    response.Message = Strings.InvalidData;
                    ProcessErrorAction(response);
                    return;
                }

                if (NoResultAction != null && _isNoResult != null && _isNoResult(response))
                {
                    ProcessNoResultAction(response);
                    return;
                }

                ProcessCompleteAction(completedAction, response);
            }
            catch (Exception)
            {
                // Only exceptions raised on this thread, such as from IsFail, IsNoResult, the
                // token check or UpdateApiVersion, land here; callbacks posted to the main thread
                // are outside this try.
                ProcessErrorAction(new HttpResponse<TResult>
                {
                    ErrorCode = ErrorCode.Exception,
                    Message = Strings.ClientError
                });
            }
        }

        protected virtual System.Collections.Generic.Dictionary<string, string> CreateDictParam()
        {
            // Sent as HTTP headers on every attempt; an override returning null or an empty
            // dictionary sends no extra headers.
            return new System.Collections.Generic.Dictionary<string, string>() { { LanguageHeaderKey, NetStore.Current.Language } };
        }

        private bool IsProcessExpiredTokenApi(HttpResponse<TResult> response)
        {
            // The action's own handler takes precedence over the global one; with neither set,
            // errors are never treated as expired tokens.
            return _authenticate != null
                ? _authenticate(response)
                : NetStore.Current.OnEventValidApi != null && NetStore.Current.OnEventValidApi(response);
        }

        protected virtual void UpdateApiVersion(HttpResponse<TResult> response)
        {
            // The stored version only rises: with 3 stored, a response version of 5 sets 5, while
            // 2 or 0 leave 3.
            if (response != null && response.Version > 0 && response.Version > NetStore.Current.ApiDefaultVersion)
            {
                NetStore.Current.ApiDefaultVersion = response.Version;
            }
        }

        /// <summary>
        /// Request như 1 phương thức bất đồng bộ
        /// Phương thức không bắt lỗi do Server hay Client
        /// Người gọi có trách nhiệm bắt lỗi trả về
        /// </summary>
        public async Task<HttpResponse<TResult>> Post(TRequest request)
        {
            // Unlike RequestObject, the dialog is shown and dismissed on the calling thread, and
            // no start, finish, IsFail or token handling runs.
            if (HttpParams.IsWaiting)
            {
                await WaitDialog.Show(HttpParams.WaitingMessage);
            }

            var response = await DoRequest(request);

            if (HttpParams.IsWaiting)
            {
                await LfPopupPage.DismissAsync();
            }

            return response;
        }
        /// <summary>
        /// Overridable send step; the default posts with the current HttpParams and the headers
        /// from CreateDictParam.
        /// </summary>
        protected virtual async Task<HttpResponse<TResult>> RequestSharpByJson(object data)
        {
            return await PostAsyncByRestSharp(data, HttpParams, CreateDictParam());
        }

        private async Task<HttpResponse<TResult>> DoRequest(TRequest request)
        {
            // Error responses built here carry the header request code, so callers can match them
            // to the request.
            var responseException = new HttpResponse<TResult> { RequestCode = HttpParams.HeaderRequest?.RequestCode };
            try
            {
                var json = await RequestSharpByJson(CreateHttpRequest(request));

                if (json == null)
                {
                    return responseException.SetError(ErrorCode.NullableResult, Strings.NotServerInfo);
                }

                // A server error without a message gets the text of the language key attribute on
                // its ErrorCode, or NotServerInfo when the code has no such attribute.
                if (json.ErrorCode.IsError() && string.IsNullOrWhiteSpace(json.Message))
                {
                    var key = json.ErrorCode.GetLanguageKeyAttribute<ErrorCode>();
                    json.Message = key == null ? Strings.NotServerInfo : key.GetStringByKey();
                }

                if (string.IsNullOrWhiteSpace(json.RequestCode))
                {
                    json.RequestCode = HttpParams.HeaderRequest?.RequestCode;
                }

                return json;
            }
            catch (Exception)
            {
                return responseException.SetError(ErrorCode.Exception, Strings.NotServerInfo);
            }
        }

        /// <summary>
        /// Hook for subclasses to wrap or reshape the body before serialization; by default the
        /// request is sent as is.
        /// </summary>
        protected virtual object CreateHttpRequest(TRequest request)
        {
            return request;
        }

        /// <summary>
        /// Serializes the body once, then makes up to Retry attempts, each with a fresh client at
        /// Url plus '/' plus RequestUri; for example, RequestUri 'api/Login' is appended to the
        /// base address. Failures come back as error responses rather than exceptions.
        /// </summary>
        private async Task<HttpResponse<TResult>> PostAsyncByRestSharp(object data, HttpParams httpParams, System.Collections.Generic.Dictionary<string, string> dictionary = null)
        {
            string jsonData = JsonConvert.SerializeObject(data);
            while (httpParams.Retry > 0)
            {
                // Each attempt gets its own log entry unless the action is in multi-request mode.
                var apiLogModel = new ApiLogModel();
                if (!httpParams.IsMultiRequest)
                {
                    apiLogModel.Url = httpParams.Url;
                    apiLogModel.Key = httpParams.RequestUri;
                    NetStore.AddApiLog(apiLogModel);
                }

                try
                {
                    var client = new RestClient($"{httpParams.Url}/{httpParams.RequestUri}")
                    {
                        Timeout = httpParams.Timeout
                    };
                    var request = new RestRequest(Method.POST).AddJsonBody(jsonData);
                    StringBuilder stringBuilder = null;
                    if (dictionary != null && dictionary.Count > 0)
                    {
                        // The headers are also collected for the log, e.g.
                        // "Header:[{Language:en}]".
                        stringBuilder = new StringBuilder($"Header:[");
                        foreach (var dic in dictionary)
                        {
                            request.AddHeader(dic.Key, dic.Value);
                            stringBuilder.Append("{" + dic.Key + ":" + dic.Value + "}");
                        }
                        stringBuilder.Append("]");
                    }

                    if (!httpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestHeaders = stringBuilder?.ToString();
                        apiLogModel.RequestJson = jsonData;
                        Log("API-RestSharpRequest", $"{client.BaseUrl}?{apiLogModel.RequestJson}{apiLogModel.RequestHeaders}");
                    }

                    var restResponse = await client.ExecuteAsync(request);
                    // Non-success statuses become exceptions: 404 as ApiNotFound404, transport
                    // failures as ConnectionRefused, and anything else as a plain Exception whose
                    // message is the body.
                    if (!restResponse.IsSuccessful)
                    {
                        if (restResponse.StatusCode == HttpStatusCode.NotFound)
                        {
                            throw new HttpResponseException(ErrorCode.ApiNotFound404, Strings.ErrorCodeApiNotFound404);
                        }
                        else if (restResponse.ErrorException != null)
                        {
                            throw new HttpResponseException(ErrorCode.ConnectionRefused, Strings.NotServerInfo)
                            {
                                Model = restResponse.ErrorException?.Message
                            };
                        }
                        else
                        {
                            throw new Exception(restResponse.Content);
                        }
                    }

                    // Leading and trailing double quotes are stripped, so a body of "abc" in
                    // quotes becomes abc before deserialization.
                    var content = restResponse.Content.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);
                    return ConvertResponse(content, httpParams, apiLogModel);
                }
                catch (HttpResponseException e) when (e.StatusCode != ErrorCode.ConnectionRefused || httpParams.Retry <= 1)
                {
                    // The filter returns at once for 404, but for ConnectionRefused only on the
                    // last try. With Retry 3, refusals on tries 1 and 2 fall to the catch below
                    // and loop, and the third returns ConnectionRefused rather than TimeOut.
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = e.Model?.ToString() ?? e.Message;
                        Log("API-RestSharpResponse", httpParams.RequestUri + " Exception: " + apiLogModel.RequestJson);
                    }

                    return new HttpResponse<TResult>().SetError(e.StatusCode, e.Message);
                }
                catch (Exception e)
                {
                    if (!httpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = e.Message;
                        Log("API-RestSharpResponse", httpParams.RequestUri + " Exception: " + e.Message);
                        Log("API-RestSharpResponse Exception", $"_httpParams.Retry: {httpParams.Retry}");
                    }

                    // Plain exceptions, including any exception from ConvertResponse, are retried;
                    // with Retry 2, the second failure brings it to 0 and returns TimeOut.
                    if (--httpParams.Retry == 0)
                    {
                        return new HttpResponse<TResult>().SetError(ErrorCode.TimeOut, Strings.NotServerInfo);
                    }
                }
            }
            // Reached only when Retry is 0 or less on entry; this log is written even for multi
            // requests.
            Log("API-RestSharpResponse", httpParams.RequestUri + " Exception: Request nhiều lần không có giá trị");
            return new HttpResponse<TResult>().SetError(ErrorCode.TimeOut, Strings.NotServerInfo);
        }

        protected virtual HttpResponse<TResult> ConvertResponse(string content, HttpParams httpParams, ApiLogModel apiLogModel)
        {
            if (!httpParams.IsMultiRequest)
            {
                apiLogModel.ResponseJson = content;
                Log("TAG-API", httpParams.RequestUri + " RestSharpResponse = " + apiLogModel.ResponseJson);
            }

            // Empty or whitespace content returns null, which DoRequest reports as NullableResult.
            if (string.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            return HttpJsonService.DeserializeJson<HttpResponse<TResult>>(content);
        }

        protected static void Log(string tag, object log, Exception e = null)
        {
            HttpJsonService.Log(tag, log, e);
        }
    }
}
