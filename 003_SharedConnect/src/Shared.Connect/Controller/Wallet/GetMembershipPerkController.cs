/*
 * Describes the call that lists membership perks for a phone number, where each perk is an icon, a
 * text and a URL. The request inherits the AppRequest fields, and the controller takes all
 * behavior from HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using System.Collections.Generic;

namespace Shared.Connect.Controller.Wallet
{
    public class GetMembershipPerkController : HttpJsonAction<GetMembershipPerkRequest, GetMembershipPerkResponse>
    {

    }

    #region Request
    public class GetMembershipPerkRequest : AppRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
    }
    #endregion

    #region Response
    public class GetMembershipPerkResponse
    {
        /// <summary>
        /// Models is null when the key is absent.
        /// </summary>
        [JsonProperty("Models")]
        public List<MembershipPerkItemModel> Models { get; set; }
    }

    public class MembershipPerkItemModel
    {
        [JsonProperty("Icon")]
        public string Icon { get; set; }

        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("Url")]
        public string Url { get; set; }
    }
    #endregion  
}
