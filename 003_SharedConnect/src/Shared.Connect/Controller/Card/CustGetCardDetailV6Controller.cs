/*
 * This card detail request does not derive from AppRequest, so it drops the company id and user
 * name and sends only the serial, mobile number and password. It keeps the V4 detail response.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Card
{
    public class CustGetCardDetailV6Controller : BaseController<CustGetCardDetailV6Request, CustGetCardDetailV4Response>
    {
    }

    public class CustGetCardDetailV6Request
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }
}
