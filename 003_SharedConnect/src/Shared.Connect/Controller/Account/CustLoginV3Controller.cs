/*
 * Defines the phone-only customer login contract, binding CustLoginV3Request and
 * CustLoginV3Response to HttpJsonAction with no members of its own. The V4 login request and
 * response derive from these two types, so any change here reaches V4 as well.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Account
{
    public class CustLoginV3Controller : HttpJsonAction<CustLoginV3Request, CustLoginV3Response>
    {
    }

    public class CustLoginV3Request
    {
        [JsonProperty("Phone")]
        public string Phone { get; set; }
    }

    public class CustLoginV3Response
    {
        [JsonProperty("Code")]
        public RegisterCode Code { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        /// <summary>
        /// BanToDate is a long, not a DateTime. When the key is missing, Json.NET leaves it at 0.
        /// </summary>
        [JsonProperty("BanToDate")]
        public long BanToDate { get; set; }

        [JsonProperty("RefId")]
        public string RefId { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        /// <summary>
        /// Unlike the register responses, this login response returns Gender and DateOfBirth, using
        /// the same types as the request models.
        /// </summary>
        [JsonProperty("Gender")]
        public GenderType Gender { get; set; }

        [JsonProperty("DateOfBirth")]
        public double DateOfBirth { get; set; }

        [JsonProperty("RandomKey")]
        public string RandomKey { get; set; }

        [JsonProperty("ReferCode")]
        public string ReferCode { get; set; }

        [JsonProperty("ReferUser")]
        public string ReferUser { get; set; }
    }
}
