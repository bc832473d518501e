/*
 * An exception that carries an ErrorCode along with its message.
 */
using System;

namespace Shared.Connect.ApiCore
{
    public class HttpException : Exception
    {
        public ErrorCode StatusCode { get; set; }
        public HttpException() { }

        public HttpException(ErrorCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Copies only the message, which is null if exception is null; the exception itself is not
        /// kept as InnerException.
        /// </summary>
        public HttpException(ErrorCode statusCode, Exception exception) : base(exception?.Message)
        {
            StatusCode = statusCode;
        }
    }
}
