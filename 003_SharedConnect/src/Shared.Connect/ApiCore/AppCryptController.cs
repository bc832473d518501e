/*
 * Adds encrypted-response handling on top of BaseController. The constructor sets the
 * ResponseCrypt header state. When that flag is present in the request's header state,
 * ConvertResponse reads the reply as an envelope whose Data.Param is encrypted, decrypts it, and
 * deserializes the plaintext into TResult.
 */
using Newtonsoft.Json;
using Shared.Core.Binary;
using Shared.Core.EncryptionUtils;
using Shared.Core.Extender;

namespace Shared.Connect.ApiCore
{
    public abstract class AppCryptController<TRequest, TResult> : BaseController<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {
        protected AppCryptController()
        {
            AddHeaderState(HeaderRequestStatus.ResponseCrypt);
        }

        protected override HttpResponse<TResult> ConvertResponse(string content, HttpParams httpParams,
            Shared.Connect.Model.ApiLogModel apiLogModel)
        {
            // Without the ResponseCrypt flag the reply is converted by the base class unchanged.
            if (!HeaderRequestStatus.ResponseCrypt.IsFlag(httpParams.HeaderRequest.State))
            {
                return base.ConvertResponse(content, httpParams, apiLogModel);
            }

            //Response Crypt
            if (string.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            var retCrypt = HttpJsonService.DeserializeJson<HttpResponse<DataCrypt>>(content);
            if (retCrypt == null)
            {
                return null;
            }

            // RequestCode from the envelope is the first argument to Decrypt. The other envelope
            // fields are copied as they are, and only Data is replaced by the decrypted JSON.
            var p = TripleDesEncryption.Decrypt(retCrypt.RequestCode, retCrypt.Data?.Param, null);
            var ret = new HttpResponse<TResult>
            {
                ErrorCode = retCrypt.ErrorCode,
                Message = retCrypt.Message,
                RequestCode = retCrypt.RequestCode,
                Data = HttpJsonService.DeserializeJson<TResult>(p),
                State = retCrypt.State,
                Version = retCrypt.Version,
            };

            // Multi-request calls skip logging, matching the rule used by the plain JSON sender.
            if (!httpParams.IsMultiRequest)
            {
                apiLogModel.ResponseJson = ret.ToJsonString();
                Log("TAG-API", httpParams.RequestUri + " Response = " + apiLogModel.ResponseJson);
            }

            return ret;
        }
    }
}
