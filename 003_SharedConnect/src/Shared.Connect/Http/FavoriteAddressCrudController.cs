/*
 * Sends one address record as JSON through HttpJsonAction. FavoriteAddressCrudRequest extends
 * CrudRequest with the address fields, and FavoriteAddressCrudResponse extends HttpResponse with
 * the resulting FavoriteAddress under the key "Model".
 */
using RestSharp;
using Shared.Connect.ApiCore;
using Shared.Connect.SerializeByte;
using NewtonJson = Newtonsoft.Json;

namespace Shared.Connect.Http
{
    //Description: Create, Update, Delete Addresss of customer
    using Shared.Connect.Controller.BaseRequest;
    /// <summary>
    /// Adds no members and no method-name override, so all sending behaviour comes from
    /// HttpJsonAction and its two type arguments.
    /// </summary>
    public class FavoriteAddressCrudController : HttpJsonAction<FavoriteAddressCrudRequest, FavoriteAddressCrudResponse>
    {
    }

    public class FavoriteAddressCrudRequest : CrudRequest
    {
        [NewtonJson.JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [NewtonJson.JsonProperty("Name")]
        public string Name { get; set; }

        [NewtonJson.JsonProperty("CustomName")]
        public string CustomName { get; set; }

        [NewtonJson.JsonProperty("Address")]
        public string Address { get; set; }

        /// <summary>
        /// Lat and Lng are float, the same type FavoriteAddress uses, so values copy between
        /// request and model without conversion.
        /// </summary>
        [NewtonJson.JsonProperty("Lat")]
        public float Lat { get; set; }

        [NewtonJson.JsonProperty("Lng")]
        public float Lng { get; set; }

        [NewtonJson.JsonProperty("AddressType")]
        public AddressTypeV2 AddressType { get; set; }
    }
    public class FavoriteAddressCrudResponse : HttpResponse
    {
        [NewtonJson.JsonProperty("Model")]
        public FavoriteAddress Model { get; set; }
    }
}
