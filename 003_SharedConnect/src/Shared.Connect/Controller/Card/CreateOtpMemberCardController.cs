/*
 * Models asking for a member-card OTP by phone number. The reply says whether it worked and gives
 * an OTP timeout.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Model;

namespace Shared.Connect.Controller.Card
{
    public class CreateOtpMemberCardController: BaseController<CreateOtpMemberCardRequest, CreateOtpMemberCardResponse>
    {

    }
    public class CreateOtpMemberCardRequest
    {
        [JsonProperty("PhoneNumber")] public string PhoneNumber { get; set; }
    }

    public class CreateOtpMemberCardResponse
    {
        [JsonProperty("Result")] public bool Result { get; set; }

        /// <summary>
        /// If the reply has no OtpTimeOut key, the initializer's 60 remains, because
        /// deserialization only sets keys it finds.
        /// </summary>
        [JsonProperty("OtpTimeOut")] public int OtpTimeOut { get; set; } = 60;
    }
}
