/*
 * Sends an OTP together with a phone number and gets back a single boolean status.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Card
{
    public class ValidateCardByOtpController : BaseController<ValidateCardByOtpRequest, ValidateCardByOtpResponse>
    {
    }

    public class ValidateCardByOtpRequest
    {
        /// <summary>
        /// Serialized under the upper-case key OTP even though the property is named Otp.
        /// </summary>
        [JsonProperty("OTP")]
        public string Otp { get; set; }

        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
    }

    public class ValidateCardByOtpResponse
    {
        [JsonProperty("Status")]
        public bool Status { get; set; }
    }
}
