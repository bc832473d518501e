/*
 * Defines a JSON action that lists utilities. The request holds a single IsCheckActive flag. The
 * response returns UtilityItem entries, each with an id, a name, details, an amount, a company id,
 * an onboard index and two double price fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller
{
    public class GetActiveUtilitiesController : HttpJsonAction<GetActiveUtilitiesRequest, GetActiveUtilitiesResponse>
    {
    }

    public class GetActiveUtilitiesRequest
    {
        [JsonProperty("IsCheckActive")]
        public bool IsCheckActive { set; get; }
    }

    public class GetActiveUtilitiesResponse
    {
        [JsonProperty("Utilities")]
        public List<UtilityItem> Utilities { set; get; }
    }
    public class UtilityItem
    {
        [JsonProperty("Id")]
        public int Id { set; get; }

        [JsonProperty("UtilityName")]
        public string UtilityName { set; get; }

        /// <summary>
        /// UtilityPrice and Price are separate keys, both doubles, and nothing in this type ties
        /// one to the other.
        /// </summary>
        [JsonProperty("UtilityPrice")]
        public double UtilityPrice { set; get; }

        [JsonProperty("UtilityDetails")]
        public string UtilityDetails { set; get; }

        [JsonProperty("UtilitiesAmount")]
        public int UtilitiesAmount { set; get; }

        [JsonProperty("CompanyId")]
        public int CompanyId { set; get; }

        /// <summary>
        /// OnBoardIndex is only carried as an int, and no sorting by it happens in this type.
        /// </summary>
        [JsonProperty("OnBoardIndex")]
        public int OnBoardIndex { set; get; }

        [JsonProperty("Price")]
        public double Price { set; get; }
    }
}
