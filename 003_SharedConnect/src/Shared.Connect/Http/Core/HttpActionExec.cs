/*
 * Sends one typed POST request to a server and routes the reply to callbacks on the main thread. A
 * subclass is configured through chained setters that store callbacks, predicates and HttpParams
 * fields. One of the OnComplete overloads then runs RequestObject, which can show a waiting popup,
 * posts through HttpService, dismisses the popup and dispatches the response to exactly one of the
 * error, no-result or completion callbacks. Caught exceptions are mapped to ErrorCode values and
 * sent to the timeout or error callback, after which FinishAction runs. Post is a separate direct
 * call that returns the result, or null on failure.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Shared.Connect.ApiCore;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Widget;

namespace Shared.Connect.Http.Core
{
    /// <summary>
    /// Phương thức gửi yêu cầu lên server
    /// Nhận phàn hồi -> Phản hồi lỗi -> Phản hồi không hợp lệ
    /// Đã có sự kiện thông báo đang đợi phản hồi
    /// </summary>
    public abstract class HttpAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {
        /// <summary>
        /// Default prefix returned by GetPrefixMethodName, so a class named LoginController gets
        /// the RequestUri "api/Login".
        /// </summary>
        private const string ApiLink = "api/";

        protected Action StartAction;

        protected Action<TResult> NoResultAction;

        /// <summary>
        /// A true result sends the response to ErrorAction with InvalidData instead of the
        /// completion callback.
        /// </summary>
        protected Predicate<TResult> IsErrorProp;

        /// <summary>
        /// Only consulted when NoResultAction is also set; otherwise a matching response still
        /// reaches the completion callback.
        /// </summary>
        protected Predicate<TResult> IsNoResultProp;

        protected Action FinishAction;

        public Action<ErrorCode, TResult> ErrorAction { get; private set; }

        public Action<ErrorCode> TimeoutAction { get; private set; }

        protected bool IsLooper;

        private HttpParams _httpParams;

        protected TRequest HttpActionRequest;

        protected bool IsWaitingProp = false;

        protected string WaitingMessage;

        /// <summary>
        /// Passed as the long argument to completion callbacks, so callers can tell concurrent
        /// requests apart; unlike Id, it is never overwritten by the request itself.
        /// </summary>
        public long RequestId { get; set; } = 0;

        public HttpParams HttpParams
        {
            get
            {
                // Created lazily, and an empty or whitespace Url is refilled from
                // NetStore.Current.Http on every read, so clearing Url falls back to the store's
                // address.
                if (_httpParams == null) _httpParams = new HttpParams();
                if (string.IsNullOrWhiteSpace(_httpParams.Url)) _httpParams.Url = NetStore.Current.Http;
                return _httpParams;
            }
            set => _httpParams = value;
        }

        /// <summary>
        /// Overwritten with DateTime.Now.Ticks at the start of each RequestObject run.
        /// </summary>
        public long Id { get; set; }

        protected HttpAction()
        {
            // GetMethodName and GetPrefixMethodName are virtual and run here, before a subclass
            // constructor body, so overrides must not depend on fields that constructor sets.
            InitMethodName();
        }

        void InitMethodName()
        {
            SetMethodName(GetMethodName());
        }
        
        private static readonly string[] ControllerApi = {"Controller"};


        /// <summary>
        /// Default get method name by Controller Name
        /// You could rewrite it to change method name
        /// </summary>
        public virtual string GetMethodName()
        {
            // Takes the text before the first "Controller": "LoginController" gives "Login",
            // "UserControllerV2" gives "User", and a name without "Controller" is returned whole.
            return GetType().Name.Split(ControllerApi, StringSplitOptions.None)[0];
        }

        public HttpAction<TRequest, TResult> SetTimeout(int timeout)
        {
            HttpParams.Timeout = timeout;
            return this;
        }

        public HttpAction<TRequest, TResult> IsMultiRequest(bool isMulti = true)
        {
            HttpParams.IsMultiRequest = isMulti;
            return this;
        }

        public HttpAction<TRequest, TResult> OnSubscribeId(long id)
        {
            RequestId = id;
            return this;
        }

        public void SetMethodName(string methodName)
        {
            // Recomputes the whole RequestUri, so calling it later replaces the constructor's
            // value, e.g. SetMethodName("Save") gives "api/Save".
            HttpParams.RequestUri = GetPrefixMethodName() + methodName;
        }

        /// <summary>
        /// Override method to Change link api
        /// </summary>
        public virtual string GetPrefixMethodName()
        {
            return ApiLink;
        }

        public HttpAction<TRequest, TResult> SetUrl(string url)
        {
            HttpParams.Url = url;
            return this;
        }
        
        /// <summary>
        /// Default get url of httpParams
        /// </summary>
        public virtual string GetUrl()
        {
            return HttpParams.Url;
        }
        
        public HttpAction<TRequest, TResult> SetRetry(int count)
        {
            HttpParams.Retry = count;
            return this;
        }
        
        public HttpAction<TRequest, TResult> IsWaiting(bool b = true)
        {
            IsWaitingProp = b;
            return this;
        }

        public HttpAction<TRequest, TResult> SetWaitingMessage(string msg)
        {
            WaitingMessage = msg;
            return this;
        }

        public HttpAction<TRequest, TResult> OnStart(Action action)
        {
            StartAction = action;
            return this;
        }

        public HttpAction<TRequest, TResult> OnFinish(Action action)
        {
            FinishAction = action;
            return this;
        }

        public HttpAction<TRequest, TResult> OnNoResult(Action<TResult> action)
        {
            NoResultAction = action;
            return this;
        }

        public HttpAction<TRequest, TResult> IsError(Predicate<TResult> action)
        {
            IsErrorProp = action;
            return this;
        }

        public HttpAction<TRequest, TResult> IsNoResult(Predicate<TResult> action)
        {
            IsNoResultProp = action;
            return this;
        }

        public HttpAction<TRequest, TResult> OnError(Action<ErrorCode, TResult> action)
        {
            ErrorAction = action;
            return this;
        }

        public HttpAction<TRequest, TResult> OnTimeOut(Action<ErrorCode> action)
        {
            TimeoutAction = action;
            return this;
        }

        public HttpAction<TRequest, TResult> SetLooper(bool isLooper)
        {
            IsLooper = isLooper;
            return this;
        }

        public HttpAction<TRequest, TResult> SetCrypt(bool isCrypt)
        {
            HttpParams.IsCrypt = isCrypt;
            return this;
        }

        public HttpAction<TRequest, TResult> OnSubscribe(TRequest data)
        {
            HttpActionRequest = data;
            return this;
        }

        public async Task OnComplete(Action<TResult> action)
        {
            // Each overload wraps its callback into the three-argument form used by RequestObject;
            // the id passed along is RequestId.
            await RequestObject((result, httpAction, id) =>
            {
                action?.Invoke(result);
            });
        }

        /// <summary>
        /// Runs the request only for the other configured callbacks; a successful response is
        /// dropped.
        /// </summary>
        public async Task OnComplete()
        {
            await RequestObject((result, httpAction, id) =>
            {
            });
        }

        public async Task OnComplete(Action<TResult, HttpAction<TRequest, TResult>, long> action)
        {
            await RequestObject(action);
        }

        public async Task OnComplete(Action<TResult, long> action)
        {
            await RequestObject((result, httpAction, id) =>
            {
                action?.Invoke(result, id);
            });
        }

        /// <summary>
        /// Queues ErrorAction on the main thread, so the method returns before the callback runs;
        /// defaults report InvalidData with no response.
        /// </summary>
        public void ProcessErrorAction(ErrorCode state = ErrorCode.InvalidData, TResult result = null)
        {
            MainThread.BeginInvokeOnMainThread(() => { ErrorAction?.Invoke(state, result); });
        }

        private async Task RequestObject(Action<TResult, HttpAction<TRequest, TResult>, long> completedAction = null)
        {
            Id = DateTime.Now.Ticks;
            HttpException exception = null;
            StartAction?.Invoke();
            if (IsWaitingProp)
            {
                if (!string.IsNullOrWhiteSpace(WaitingMessage))
                    await WaitDialog.Show(WaitingMessage);
                else
                    await WaitCircle.Show();
            }

            try
            {
                // The body sent is whatever OnSubscribe stored, which may still be null if it was
                // never called.
                var response = await HttpService.PostAsyncByRestSharp<TResult>(HttpActionRequest, HttpParams);
                if (IsWaitingProp)
                {
                    // Dismissed before dispatching so the callbacks run with the popup already
                    // gone.
                    await LfPopupPage.DismissAsync();
                }

                // Checked first, so a response matching both the error and the no-result
                // predicates is treated as an error.
                if (response == null || (IsErrorProp != null && IsErrorProp(response)))
                {
                    ProcessErrorAction(ErrorCode.InvalidData, response);
                }
                else if (NoResultAction != null && IsNoResultProp != null && IsNoResultProp(response))
                {
                    // In this branch completedAction is not invoked at all.
                    MainThread.BeginInvokeOnMainThread(() => { NoResultAction(response); });
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() => { completedAction?.Invoke(response, this, RequestId); });
                }
            }
            catch (HttpStatusException e)
            {
                // Every HttpStatusException is reported as ApiNotFound404, whatever status the
                // server actually returned.
                exception = new HttpException(ErrorCode.ApiNotFound404, e);
            }
            catch (TimeoutException e)
            {
                exception = new HttpException(ErrorCode.TimeOut, e);
            }
            catch (Exception e)
            {
                // Also catches anything thrown inside the try by the predicates or the popup
                // dismissal.
                exception = new HttpException(ErrorCode.Exception, e);
            }

            // Set only by the catch blocks, so a handled response skips this block.
            if (exception != null)
            {
                Log("API", $"RequestObject Exception: {exception.Message}, StatusCode = {exception.StatusCode}");
                if (IsWaitingProp)
                {
                    await LfPopupPage.DismissAsync();
                }

                // A timeout reaches TimeoutAction only when one is set; otherwise it goes to
                // ErrorAction with the TimeOut code.
                if (TimeoutAction != null && exception.StatusCode == ErrorCode.TimeOut)
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TimeoutAction?.Invoke(ErrorCode.TimeOut);
                    });
                else ProcessErrorAction(exception.StatusCode);
            }

            // Runs synchronously on the calling thread, so it can run before the callbacks queued
            // on the main thread.
            FinishAction?.Invoke();
        }

        protected void Log(string tag, object log, Exception e = null)
        {
            // NetStore.Current.IsWriteLogApi chooses between writing to a log file and debug
            // output.
            if (NetStore.Current.IsWriteLogApi) Logger.WriteFile(tag, log, e);
            else Logger.Debug(tag, log, e);
        }

        private static readonly IDictionary<string, long> Dictionary = new Dictionary<string, long>();

        /// <summary>
        /// Bypasses the configured callbacks, predicates and waiting popup, and uses the given
        /// request rather than the one stored by OnSubscribe.
        /// </summary>
        public async Task<TResult> Post(TRequest request)
        {
            var result = default(TResult);
            try
            {
                result = await HttpService.PostAsync<TResult>(request, HttpParams);
            }
            catch (Exception e)
            {
                // Every failure is logged with the RequestUri and swallowed, so a null return can
                // mean either an error or an empty reply.
                Logger.Debug("API Error -" + HttpParams.RequestUri, e.Message);
            }

            return result;
        }
    }
}
