/*
 * Holds the request and response bodies for linking the app to a card, and a controller that
 * passes both types to BaseController as its generic arguments. Each JsonProperty sets the wire
 * name, so renaming a C# property is harmless, but changing an attribute string changes the JSON
 * contract.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Card {
    public class AssociateAppToCardController : BaseController<AssociateAppToCardRequest, AssociateAppToCardResponse> {

    }
    
    public class AssociateAppToCardRequest {

        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("MemberName")]
        public string MemberName { get; set; }

        /// <summary>
        /// DateOfBirth and IsAssociateToCard are nullable, so they can stay unset instead of
        /// defaulting to 0 or false.
        /// </summary>
        [JsonProperty("DateOfBirth")]
        public double? DateOfBirth { get; set; }

        [JsonProperty("IsAssociateToCard")]
        public bool? IsAssociateToCard { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Gender")]
        public GenderType Gender { get; set; }
    }

    public class AssociateAppToCardResponse {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        /// <summary>
        /// The linked card's details come back nested in this object. It stays null if the reply
        /// has no AssociateCard key.
        /// </summary>
        [JsonProperty("AssociateCard")]
        public MemberCardV7Model AssociateCard { get; set; }
    }
}
