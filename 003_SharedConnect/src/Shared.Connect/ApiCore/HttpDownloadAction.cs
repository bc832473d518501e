/*
 * Downloads a file body with a GET request and passes the bytes through the same callback chain
 * the JSON actions use. RequestObject runs the start callback and the optional wait dialog, then
 * calls Download. It routes the result to the error, no-result or completion handler on the main
 * thread, and each of these runs FinishAction after its own callback. Download retries failed
 * attempts by lowering the shared HttpParams.Retry, but rethrows HTTP status errors at once.
 * Unlike the JSON path, it sends no body and no language header, and it skips the token check and
 * the API version update.
 */
using RestSharp;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Connect.ApiCore
{
    public class HttpDownloadAction : HttpJsonAction<HttpDownloadRequest, HttpDownloadResponse>
    {
        /// <summary>
        /// The base constructor has already set RequestUri to 'api/' plus the empty name from
        /// GetMethodName, so RequestUri is cleared here. The URL passed in, even null, replaces the
        /// default server address and is requested as is.
        /// </summary>
        public HttpDownloadAction(string url = null)
        {
            SetUrl(url);
            HttpParams.IsCrypt = false;
            HttpParams.RequestUri = string.Empty;
        }

        protected override string GetMethodName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Follows the base flow but catches exceptions itself, because Download throws instead of
        /// returning error responses.
        /// </summary>
        protected override async Task RequestObject(Action<HttpResponse<HttpDownloadResponse>, string> completedAction = null)
        {
            await MainThread.InvokeOnMainThreadAsync(() => StartAction?.Invoke());

            if (HttpParams.IsWaiting)
            {
                await MainThread.InvokeOnMainThreadAsync(() => WaitDialog.Show(HttpParams.WaitingMessage));
            }

            try
            {
                var restResponse = await Download();

                if (HttpParams.IsWaiting)
                {
                    await MainThread.InvokeOnMainThreadAsync(() => LfPopupPage.DismissAsync());
                }
                if (restResponse == null)
                {
                    if (NoResultAction != null)
                    {
                        ProcessNoResultAction(new HttpResponse<HttpDownloadResponse> { ErrorCode = ErrorCode.NoResult, Message = Strings.NoResult });
                        return;
                    }

                    ProcessErrorAction(new HttpResponse<HttpDownloadResponse>
                    {
                        ErrorCode = ErrorCode.NullableResult,
                        Message = Strings.NotServerInfo
                    });
                    return;
                }

                if (restResponse.IsError())
                {
                    ProcessErrorAction(restResponse);
                    return;
                }

                // IsFail can reject a successful download, which is then reported as InvalidData.
                if (IsFail != null && IsFail(restResponse))
                {
                    restResponse.ErrorCode = ErrorCode.InvalidData;
                    restResponse.Message = Strings.InvalidData;
                    ProcessErrorAction(restResponse);
                    return;
                }

                // The no-result path needs both OnNoResult and IsNoResult to be set.
                if (NoResultAction != null && _isNoResult != null && _isNoResult(restResponse))
                {
                    ProcessNoResultAction(restResponse);
                    return;
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    completedAction?.Invoke(restResponse, HttpParams.HeaderRequest?.RequestCode);
                    FinishAction?.Invoke();
                });
            }
            catch (HttpStatusException e)
            {
                if (HttpParams.IsWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // An HTTP status failure maps 404 to ApiNotFound404 and any other status to
                // ConnectionRefused.
                var isNotFound = e.StatusCode == HttpStatusCode.NotFound;
                ProcessErrorAction(new HttpResponse<HttpDownloadResponse>
                {
                    ErrorCode = isNotFound ? ErrorCode.ApiNotFound404 : ErrorCode.ConnectionRefused,
                    Message = isNotFound ? Strings.ErrorCodeApiNotFound404 : Strings.NotServerInfo
                });
            }
            catch (Exception)
            {
                if (HttpParams.IsWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // Any other exception, including the TimeoutException that Download throws after
                // its retries, ends as ErrorCode.Exception.
                ProcessErrorAction(new HttpResponse<HttpDownloadResponse>
                {
                    ErrorCode = ErrorCode.Exception,
                    Message = Strings.NotServerInfo
                });
            }
        }

        /// <summary>
        /// Each failing attempt other than an HttpStatusException lowers HttpParams.Retry; with
        /// Retry 3, three failures leave it at 0 and throw TimeoutException. The count is kept on
        /// the action, so a later call on the same instance starts from whatever is left.
        /// </summary>
        public async Task<HttpResponse<HttpDownloadResponse>> Download()
        {
            while (HttpParams.Retry > 0)
            {
                var apiLogModel = new ApiLogModel();
                // Multi requests skip both the API log entry and the console logs.
                if (!HttpParams.IsMultiRequest)
                {
                    apiLogModel.Url = HttpParams.Url;
                    apiLogModel.Key = "Download";
                    NetStore.AddApiLog(apiLogModel);
                }

                try
                {
                    var restClient = new RestClient(HttpParams.Url)
                    {
                        Timeout = HttpParams.Timeout
                    };
                    if (!HttpParams.IsMultiRequest)
                        Log("API-Request", $"{restClient.BaseUrl}");

                    var restRequest = new RestRequest(Method.GET);
                    restRequest.AddHeader("Accept", "*/*");

                    // The true argument asks RestSharp to throw when the download fails, so the
                    // failure reaches the retry catch below.
                    var restResponse = restClient.DownloadData(restRequest, true);

                    if (!HttpParams.IsMultiRequest)
                    {
                        // Only the byte count is logged, e.g. "2048" for a 2 KB body, not the
                        // content.
                        apiLogModel.ResponseJson = restResponse.Length.ToString();
                        Log("TAG-API", HttpParams.RequestUri + " Response = " + apiLogModel.ResponseJson);
                    }
                    return new HttpResponse<HttpDownloadResponse>()
                    {
                        ErrorCode = ErrorCode.NoError,
                        Data = new HttpDownloadResponse()
                        {
                            Stream = restResponse
                        }
                    };
                }
                catch (HttpStatusException e)
                {
                    if (!HttpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = e.Message;
                        Log("API-Response", "Exception: " + e.Message);
                    }
                    // Status errors are not retried.
                    throw;
                }
                catch (Exception e)
                {
                    if (!HttpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = e.Message;
                        Log("API-Response", "RestSharp Exception: " + e.Message);
                    }

                    if (--HttpParams.Retry == 0)
                    {
                        throw new TimeoutException(e.Message);
                    }
                }
            }

            // Reached only when Retry is 0 or less on entry, since the last failed attempt throws
            // inside the loop.
            if (!HttpParams.IsMultiRequest)
            {
                Log("API-Response RestSharp Exception", "Request nhiều lần không có giá trị");
            }

            throw new TimeoutException("Request nhiều lần không có giá trị");
        }
    }

    public class HttpDownloadRequest
    {
        public HttpDownloadRequest()
        {
        }
    }
    public class HttpDownloadResponse
    {
        /// <summary>
        /// Holds the whole response body as bytes, not as a stream object.
        /// </summary>
        public byte[] Stream { get; set; }
    }

}
