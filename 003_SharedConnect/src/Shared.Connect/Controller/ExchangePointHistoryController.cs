/*
 * Declares a paged JSON action for a mobile number's point exchange history. The request adds
 * Mobile to the PagingRequest members. The response returns the PointExchangeHistory entries
 * together with the current point total.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller
{
    public class ExchangePointHistoryController: HttpJsonAction<ExchangePointHistoryRequest, ExchangePointHistoryResponse>
    {
    }
    
    public class ExchangePointHistoryRequest: PagingRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { set; get; }
    }

    public class ExchangePointHistoryResponse
    {
        [JsonProperty("PointExchangeHistories")]
        public List<PointExchangeHistory> PointExchangeHistories { set; get; }
        
        /// <summary>
        /// CurrentPoint is a field of its own, not a sum computed here from the listed entries.
        /// </summary>
        [JsonProperty("CurrentPoint")]
        public int CurrentPoint { set; get; }
        
    }
    public class PointExchangeHistory
    {
        [JsonProperty("Id")]
        public int Id { set; get; }
        [JsonProperty("Point")]
        public int Point { set; get; }
        /// <summary>
        /// Inside this class the property name DateTime hides the System.DateTime type. Code added
        /// here must write System.DateTime to reach the type.
        /// </summary>
        [JsonProperty("DateTime")]
        public long DateTime { set; get; }
        [JsonProperty("Note")]
        public string Note { set; get; }
    }
}
