/*
 * Asks for addresses around a point as JSON. The request adds Lat and Lng to AppRequest, and the
 * reply is a ListResponse of AddressWithId items.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Model;

namespace Shared.Connect.Http
{
    //Description: Lay cac dia chi noi danh xung quanh
    public class GetAddressNearbyController : HttpJsonAction<GetAddressNearbyRequest, GetAddressNearbyResponse>
    {
    }

    public class GetAddressNearbyRequest : AppRequest
    {
        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }
    }
    /// <summary>
    /// Has its own Id besides the list, so the key "Id" appears both at the top level and inside
    /// each item.
    /// </summary>
    public class GetAddressNearbyResponse : ListResponse<AddressWithId>
    {
        [JsonProperty("Id")]
        public string Id { get; set; }
    }
    /// <summary>
    /// Extends AddressInfo with the item's Id and a MapProvider value.
    /// </summary>
    public class AddressWithId : AddressInfo
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("MapProvider")]
        public MapProviderEnum MapProvider { get; set; }
    }
}
