/*
 * Defines the OnlineHistoryV3 call. The request carries credentials, two long time values, lists
 * of IDs to update and delete, and a filter state. The response holds a list of parsed history
 * orders. HttpJsonAction does the sending and JSON work, and this code supplies only the method
 * name and the two payload shapes.
 */
using System.Collections.Generic;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.ApiHistory
{
    public class OnlineHistoryV3Controller : HttpJsonAction<HistoryRequestV3, HistoryResponseV3>
    {
        /// <summary>
        /// This override is the only member the controller adds to the base action.
        /// </summary>
        protected override string GetMethodName() => "OnlineHistoryV3";
    }

    public class HistoryRequestV3
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("RecentBookTime")]
        public long RecentBookTime { get; set; }

        [JsonProperty("ToDate")]
        public long ToDate { get; set; }

        [JsonProperty("UpdateIDs")]
        public List<string> UpdateIDs { get; set; }

        [JsonProperty("DeleteIDs")]
        public List<string> DeleteIDs { get; set; }

        [JsonProperty("FilterState")]
        public HistoryFilterStateEnum FilterState { get; set; }
    }
    public class HistoryResponseV3
    {
        [JsonProperty("Histories")]
        public List<HistoryParserOrder> Histories { get; set; }
    }
}
