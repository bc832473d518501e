/*
 * Wraps each action's request data in an HttpRequest envelope. Its header comes from
 * InitHttpHeaderRequest, which refreshes the header held in HttpParams.HeaderRequest with values
 * from the NetStore.Current.OnEventCreateHeaderApi callback.
 */
using Shared.Core.Binary;
using Shared.Core.EncryptionUtils;
using Shared.Core.Extender;
using Shared.Core.Language;
using System;
using System.Collections.Generic;

namespace Shared.Connect.ApiCore
{
    //Abstract class dùng chung phương thức HttpRequest cho tất các các Action
    public abstract class BaseController<TRequest, TResult> : HttpJsonAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()

    {
        protected override object CreateHttpRequest(TRequest request)
        {
            return new HttpRequest<TRequest>
            {
                Header = InitHttpHeaderRequest(),
                Data = request
            };
        }

        #region Phương thức HttpRequest - Xử lý dữ liệu Header
        private HttpHeaderRequest InitHttpHeaderRequest()
        {
            // Null when no handler is attached or when the handler returns null.
            var appHeaderRequest = NetStore.Current.OnEventCreateHeaderApi?.Invoke();
            if (appHeaderRequest == null)
            {
                // Without app values, the stored header is sent unchanged, and it may still be
                // null here.
                return HttpParams.HeaderRequest;
            }

            // Created only on first use, so RequestCode keeps the millisecond timestamp from that
            // moment for all later requests.
            HttpParams.HeaderRequest ??= new HttpHeaderRequest
            {
                RequestCode = DateTimeExtender.CurrentMillis(DateTime.Now).ToString()
            };
            HttpParams.HeaderRequest.BusinessVersion = appHeaderRequest.BusinessVersion;
            HttpParams.HeaderRequest.AppVersion = appHeaderRequest.AppVersion;
            HttpParams.HeaderRequest.Language = appHeaderRequest.Language;

            // Recomputed on every call from the fixed RequestCode and the app's current Id.
            HttpParams.HeaderRequest.Id = TripleDesEncryption.Encrypt(HttpParams.HeaderRequest.RequestCode, appHeaderRequest.Id);

            // A State of zero or below is ignored, and flags that are already set are never
            // cleared here.
            if (appHeaderRequest.State > 0)
                HttpParams.HeaderRequest.State = BitUtils.AddFlag(HttpParams.HeaderRequest.State, appHeaderRequest.State);
            return HttpParams.HeaderRequest;
        }
        #endregion

        protected override Dictionary<string, string> CreateDictParam()
        {
            return null;
        }
    }
}
