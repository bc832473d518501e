/*
 * Describes the call that fetches highlighted addresses filtered by one address type, a page at a
 * time. The request inherits its paging fields from PagingRequest and adds AddressType. The
 * response carries a list of HighLightAddressItem, and each item repeats its own AddressType. The
 * controller has no body, so all of its behavior comes from HttpJsonAction, closed over these two
 * types.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class GetHighLightAddressByTypeController : HttpJsonAction<GetHighLightAddressByTypeRequest, GetHighLightAddressByTypeResponse>
    {

    }

    public class GetHighLightAddressByTypeRequest : PagingRequest
    {
        [JsonProperty("AddressType")]
        public HighLightAddressTypeEnum AddressType { get; set; }
    }

    public class GetHighLightAddressByTypeResponse
    {
        [JsonProperty("HighlightAddressList")]
        public List<HighLightAddressItem> HighlightAddressList { get; set; }
    }

    public class HighLightAddressItem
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
        /// Lat and Lng are double here, unlike the float coordinates in DashboardHighLightModel, so
        /// these values keep full double precision.
        /// </summary>
        [JsonProperty("Lat")]
        public double Lat { get; set; }

        [JsonProperty("Lng")]
        public double Lng { get; set; }

        [JsonProperty("Saleoff")]
        public double Saleoff { get; set; }

        [JsonProperty("Imagelink")]
        public string Imagelink { get; set; }

        [JsonProperty("Rating")]
        public double Rating { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("AddressType")]
        public HighLightAddressTypeEnum AddressType { get; set; }
    }
}
