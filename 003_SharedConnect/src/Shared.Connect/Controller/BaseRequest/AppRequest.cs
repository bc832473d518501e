/*
 * Adds a user name and password to the company-scoped request, so every derived request sends all
 * three fields.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.BaseRequest
{
    public class AppRequest : CompanyRequest
    {
        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }
}
