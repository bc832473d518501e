using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http;

namespace Shared.Connect.Http
{
    //Description: Lấy ra tất cả danh sách địa chỉ yêu thích của khách hàng
    public class GetAllFavAddressController : HttpJsonAction<GetAllFavAddressRequest, GetAllFavAddressResponse>
    {
    }

    public class GetAllFavAddressRequest : AppRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
    }

    public class GetAllFavAddressResponse
    {
        [JsonProperty("FavoriteAddresses")]
        public List<FavoriteAddress> FavoriteAddresses { get; set; }

    }

}
