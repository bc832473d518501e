/*
 * Wraps an HttpJsonAction call in ApiRequest, which collects optional callbacks through chained
 * calls and then turns the action's callback chain into a single awaitable response.
 * ApiXamarin.GetHighLightAddressByType is a factory that pairs a request with its controller.
 */
using System;
using System.Threading.Tasks;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;

namespace Shared.Core.Util
{
    public static class ApiXamarin
    {
        public static ApiRequest<GetHighLightAddressByTypeRequest, GetHighLightAddressByTypeResponse> GetHighLightAddressByType(GetHighLightAddressByTypeRequest request)
        {
            return new ApiRequest<GetHighLightAddressByTypeRequest, GetHighLightAddressByTypeResponse>(new GetHighLightAddressByTypeController(), request);
        }
    }

    public class ApiRequest<TRequest, TResult> where TRequest : class, new() where TResult : class, new()
    {
        private readonly HttpJsonAction<TRequest, TResult> _action;
        private readonly TRequest _request;
        private Action<HttpResponse<TResult>> _onEnded;
        private Predicate<HttpResponse<TResult>> _isEmpty;
        private Action<ErrorCode, HttpResponse<TResult>> _onError;
        private Action<TResult> _onSuccess;

        public ApiRequest(HttpJsonAction<TRequest, TResult> action, TRequest request)
        {
            _action = action;
            _request = request;
        }

        /// <summary>
        /// Each Request... method stores one callback, replacing any earlier one, and returns this
        /// so the calls can be chained before RunAndGetResponse.
        /// </summary>
        public ApiRequest<TRequest, TResult> RequestOnEndedIntercept(Action<HttpResponse<TResult>> onEnded)
        {
            _onEnded = onEnded;
            return this;
        }

        public ApiRequest<TRequest, TResult> RequestOnCheckEmpty(Predicate<HttpResponse<TResult>> isEmpty)
        {
            _isEmpty = isEmpty;
            return this;
        }

        public ApiRequest<TRequest, TResult> RequestOnCheckError(Action<ErrorCode, HttpResponse<TResult>> onError)
        {
            _onError = onError;
            return this;
        }

        public ApiRequest<TRequest, TResult> RequestOnSuccessIntercept(Action<TResult> onSuccess)
        {
            _onSuccess = onSuccess;
            return this;
        }

        /// <summary>
        /// The first callback to call TrySetResult decides the result, and later ones are ignored.
        /// The error and no-result paths return the response after running their hooks, and the
        /// success path returns it after _onSuccess sees response.Data. OnFinish completes with
        /// null if nothing completed the task before it.
        /// </summary>
        public async Task<HttpResponse<TResult>> RunAndGetResponse()
        {
            var done = new TaskCompletionSource<HttpResponse<TResult>>();
            await _action.OnSubscribe(_request)
                .OnError((code, response) =>
                {
                    _onError?.Invoke(code, response);
                    done.TrySetResult(response);
                })
                .IsNoResult(response => _isEmpty != null && _isEmpty(response))
                .OnNoResult(response =>
                {
                    _onEnded?.Invoke(response);
                    done.TrySetResult(response);
                })
                .OnFinish(() => done.TrySetResult(null))
                .OnResponse(response =>
                {
                    _onSuccess?.Invoke(response.Data);
                    done.TrySetResult(response);
                });
            return await done.Task;
        }
    }
}
