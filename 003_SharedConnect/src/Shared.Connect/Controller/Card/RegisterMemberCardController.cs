/*
 * Describes member card registration. The request carries a member name, phone number, gender, an
 * optional birth date, an email and a StatusCallApi value. The response returns the card type,
 * card class, customer name, confirm method and an OtpVerification value, along with an OTP
 * timeout.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Card
{
    public class RegisterMemberCardController : BaseController<RegisterMemberCardRequest, RegisterMemberCardResponse>
    {
    }

    public class RegisterMemberCardRequest
    {
        [JsonProperty("MemberName")]
        public string MemberName { get; set; }

        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("Gender")]
        public GenderType Gender { get; set; }

        /// <summary>
        /// Nullable, so a birth date that is never set is serialized as null rather than zero. It
        /// is a double, not a DateTime.
        /// </summary>
        [JsonProperty("DateOfBirth")]
        public double? DateOfBirth { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        /// <summary>
        /// The C# name CallApi differs from its JSON key StatusCallApi, so search for both names
        /// when tracing this field.
        /// </summary>
        [JsonProperty("StatusCallApi")]
        public StatusCallApi CallApi { get; set; }
    }

    public class RegisterMemberCardResponse
    {
        /// <summary>
        /// The initializer runs before deserialization, so the value stays 60 when the reply omits
        /// OtpTimeOut.
        /// </summary>
        [JsonProperty("OtpTimeOut")]
        public int OtpTimeOut { get; set; } = 60;

        [JsonProperty("CardType")]
        public string CardType { get; set; }

        [JsonProperty("CardClass")]
        public string CardClass { get; set; }

        [JsonProperty("CustomerName")]
        public string CustomerName { get; set; }

        [JsonProperty("ConfirmMethod")]
        public string ConfirmMethod { get; set; }

        [JsonProperty("AuthenType")]
        public OtpVerification AuthenType { get; set; }
    }
}
