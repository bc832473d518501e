/*
 * Gateway base action that keeps the shared ApiGateWayVersion in NetStore.Current at the highest
 * version seen.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.GateWay
{
    public class BaseGateWayController<TRequest, TResult> : HttpJsonAction<TRequest, TResult>
        where TRequest : class, new() where TResult : class, new()
    {
        protected override void UpdateApiVersion(HttpResponse<TResult> response)
        {
            // Null responses and zero or lower versions are ignored. For example, with a stored 3,
            // a response version of 5 stores 5, while a response version of 2 leaves 3.
            if (response != null && response.Version > 0 && response.Version > NetStore.Current.ApiGateWayVersion)
            {
                NetStore.Current.ApiGateWayVersion = response.Version;
            }
        }
    }
}
