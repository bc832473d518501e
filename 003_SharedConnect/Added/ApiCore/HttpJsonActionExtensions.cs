using Shared.Connect.ApiCore;

namespace Shared
{
    public static class HttpJsonActionExtensions
    {
        /// <summary>Shows the waiting dialog while the call runs (callers that write <c>IsWaiting()</c>).</summary>
        public static HttpJsonAction<TRequest, TResult> IsWaiting<TRequest, TResult>(this HttpJsonAction<TRequest, TResult> action)
            where TRequest : class, new() where TResult : class, new()
        {
            return action.IsWaiting(true);
        }
    }
}
