/*
 * Request and response bodies for a validation call. The request carries a verify code, NaCode,
 * phone, password and random key, and the response returns a ValidateCode plus email, name and
 * avatar link.
 */
using Shared.Connect.Constant;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Account
{
    public class ValidateV2Request
    {
        [JsonProperty("VerifyCode")]
        public string VerifyCode { get; set; }

        [JsonProperty("NaCode")]
        public string NaCode { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("RandomKey")]
        public string RandomKey { get; set; }
    }

    public class ValidateV2Response
    {
        [JsonProperty("Code")]
        public ValidateCode Code { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The JSON key matches this spelling exactly, so renaming it would stop the field from
        /// binding.
        /// </summary>
        [JsonProperty("AvartarLink")]
        public string AvartarLink { get; set; }
    }
}
