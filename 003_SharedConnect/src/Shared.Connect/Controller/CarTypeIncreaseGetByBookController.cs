/*
 * Declares the request and response shapes for a JSON action that takes a booking's BookId and
 * returns a list of PriceIncreaseItem entries and an int MovePrice. The controller class only
 * binds these two types to HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.OrderTrip;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class CarTypeIncreaseGetByBookController : HttpJsonAction<CarTypeIncreaseGetByBookRequest, CarTypeIncreaseGetByBookResponse>
    {
    }

    public class CarTypeIncreaseGetByBookRequest
    {
        [JsonProperty("BookId")]
        public string BookId { set; get; }
    }

    public class CarTypeIncreaseGetByBookResponse
    {
        [JsonProperty("PriceIncreaseItems")]
        public List<PriceIncreaseItem> PriceIncreaseItems { set; get; }

        [JsonProperty("MovePrice")]
        public int MovePrice { set; get; }
    }
}
