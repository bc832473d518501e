/*
 * Record of one HTTP call for logging: URL, error code, and request and response bodies and
 * headers as strings. It is identified by a string Key through IKey.
 */
using Shared.Connect.ApiCore;
using Shared.Core.Interface;

namespace Shared.Connect.Model
{
    public class ApiLogModel : IKey<string>
    {
        public ErrorCode ErrorCode { get; set; }
        public string Url { get; set; }
        public string Key { get; set; }
        public string RequestJson { get; set; }
        public string ResponseJson { get; set; }
        public string RequestHeaders { get; set; }
        public string ResponseHeaders { get; set; }
    }
}
