/*
 * Binds MemberCardV2Request and MemberCardV2Response to HttpJsonAction for the card detail V2
 * action.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller
{
    public class GetCardDetailV2Controller : HttpJsonAction<MemberCardV2Request, MemberCardV2Response>
    {
    }
}
