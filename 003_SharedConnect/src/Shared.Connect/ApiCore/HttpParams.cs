namespace Shared.Connect.ApiCore
{
    /// <summary>
    /// Where and how one HTTP request is sent: POST {Url}/{RequestUri}.
    /// </summary>
    public class HttpParams
    {
        public const int DefaultTimeout = 30000;
        public const int DefaultRetry = 3;

        public string Url { get; set; }

        public string RequestUri { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public int Timeout { get; set; } = DefaultTimeout;

        /// <summary>
        /// Number of tries while the connection fails.
        /// </summary>
        public int Retry { get; set; } = DefaultRetry;

        public bool IsMultiRequest { get; set; }

        public bool IsWaiting { get; set; }

        public string WaitingMessage { get; set; }

        /// <summary>
        /// Param and response encoded by SerializeToString/Deserialize instead of plain JSON.
        /// </summary>
        public bool IsCrypt { get; set; }

        public string LogTag { get; set; }

        public System.Net.Http.HttpMethod HttpMethod { get; set; } = System.Net.Http.HttpMethod.Post;

        public HttpHeaderRequest HeaderRequest { get; set; }
    }
}
