/*
 * Wire shapes of the JSON API: the request envelope of a header plus data, the response body with
 * its ErrorCode and optional Data, the error codes, and the route attribute and exceptions used
 * around calls. JsonProperty pins the JSON keys, so renaming a C# property does not change them.
 */
using Newtonsoft.Json;

namespace Shared.Connect.ApiCore
{
    /// <summary>
    /// Body of a request of a BaseController: {"Header": HttpHeaderRequest, "Data": request}.
    /// </summary>
    public class HttpRequest<T>
    {
        [JsonProperty("Header")]
        public HttpHeaderRequest Header { get; set; }

        [JsonProperty("Data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// Body of every answer of a HttpJsonAction: {"ErrorCode", "Message", "RequestCode", "State", "Version", "Data"}.
    /// </summary>
    public class HttpResponseNoData
    {
        [JsonProperty("ErrorCode")]
        public ErrorCode ErrorCode { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("RequestCode")]
        public string RequestCode { get; set; }

        [JsonProperty("State")]
        public int State { get; set; }

        [JsonProperty("Version")]
        public int Version { get; set; }

        /// <summary>
        /// Delegates to an IsError extension on ErrorCode.
        /// </summary>
        public bool IsError() => ErrorCode.IsError();

        /// <summary>
        /// The server's message, else the given one.
        /// </summary>
        public string GetErrorMessage(string defaultMessage = null) =>
            string.IsNullOrWhiteSpace(Message) ? defaultMessage : Message;

        /// <summary>
        /// The factory runs only when Message is blank, and a null factory or a null result yields
        /// null.
        /// </summary>
        public string GetErrorMessage<T>(System.Func<T> defaultMessage) where T : class =>
            string.IsNullOrWhiteSpace(Message) ? defaultMessage?.Invoke()?.ToString() : Message;
    }

    public class HttpResponse<T> : HttpResponseNoData
    {
        [JsonProperty("Data")]
        public T Data { get; set; }

        /// <summary>
        /// Returns this, so a failed response can be built and returned in one expression.
        /// </summary>
        public HttpResponse<T> SetError(ErrorCode errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
            return this;
        }
    }

    /// <summary>
    /// Result of an API call; 0 is success. Negative values are set by the client itself.
    /// </summary>
    public enum ErrorCode
    {
        NoError = 0,
        /// <summary>
        /// Alias of NoError; both are 0.
        /// </summary>
        Completed = NoError,
        InvalidData = 1,
        NoResult = 2,
        NullableResult = 3,
        Unauthorized = 4,
        Exception = -1,
        TimeOut = -2,
        ApiNotFound404 = -3,
        ConnectionRefused = -4,
        NoInternet = -5,
        HttpException = -6,
    }

    /// <summary>
    /// Flags: values combine by bitwise OR, so new states must use new powers of two.
    /// </summary>
    [System.Flags]
    public enum HeaderRequestStatus
    {
        None = 0,
        ResponseCrypt = 1,
    }

    public enum AppOnOsType
    {
        Android = 1,
        Apple = 2,
    }

    /// <summary>
    /// Read by HttpUtils.GetRouteName, which also searches inherited attributes.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RouteAttribute : System.Attribute
    {
        public string Template { get; }

        public RouteAttribute(string template)
        {
            Template = template;
        }
    }

    /// <summary>
    /// Carries the HTTP status beside the message.
    /// </summary>
    public class HttpStatusException : System.Exception
    {
        public System.Net.HttpStatusCode StatusCode { get; }

        public HttpStatusException(System.Net.HttpStatusCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }
    }

    public class HttpResponseException : HttpException
    {
        /// <summary>
        /// An arbitrary payload carried with the error; the thrower decides its type.
        /// </summary>
        public object Model { get; set; }

        public HttpResponseException(ErrorCode statusCode, string message) : base(statusCode, message)
        {
        }
    }
}
