/*
 * JSON-bound tax bill setting whose "searchLink" key falls back to a built-in link when it is
 * absent.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class TaxBillConfig
    {
        [JsonProperty("searchLink")]
        public string SearchLink { get; set; } = "https://www.mifi.vn/tra-cuu/";
    }
}
