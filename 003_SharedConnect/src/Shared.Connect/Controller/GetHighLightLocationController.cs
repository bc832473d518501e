/*
 * Describes the paged call that fetches highlight locations for one group.
 * HighlightLocationRequest adds GroupId to the inherited paging fields. The response returns
 * MaxItem beside a list of DashboardHighLightModel entries, and each entry carries its
 * HighlightGroup.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http.Sync.Model;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class GetHighlightLocationController : HttpJsonAction<HighlightLocationRequest, HighlightLocationResponse>
    {

    }

    public class HighlightLocationRequest : PagingRequest
    {
        [JsonProperty("GroupId")]
        public int GroupId { get; set; }
    }
    
    public class HighlightLocationResponse
    {
        [JsonProperty("MaxItem")]
        public int MaxItem { get; set; }

        [JsonProperty("HighlightAddressList")]
        public List<DashboardHighLightModel> HighlightAddressList { get; set; }        
    }

    public class DashboardHighLightModel
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Stored as float, which keeps about seven significant digits. A longitude near 105 is
        /// held in steps of about 0.0000076 degrees, which is coarser than the double fields in
        /// HighLightAddressItem.
        /// </summary>
        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }

        [JsonProperty("SaleOff")]
        public int SaleOff { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }

        [JsonProperty("Sort")]
        public int Sort { get; set; }

        [JsonProperty("Group")]
        public HighlightGroup Group { get; set; }

        /// <summary>
        /// Extra data is kept as raw text. Newtonsoft needs a JSON string under this key, and
        /// anything nested inside it stays unparsed.
        /// </summary>
        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
}
