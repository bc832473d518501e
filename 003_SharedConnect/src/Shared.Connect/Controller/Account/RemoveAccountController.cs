/*
 * Declares the account-removal call, binding a phone-and-password request and a single boolean
 * response to HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Account
{
    
    public class RemoveAccountController: HttpJsonAction<RemoveAccountRequest, RemoveAccountResponse>
    {
    }

    
    public class RemoveAccountRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { set; get; }

        [JsonProperty("Password")]
        public string Password { set; get; }
    }
    
    public class RemoveAccountResponse
    {
        /// <summary>
        /// Status defaults to false when the key is missing from the reply.
        /// </summary>
        [JsonProperty("Status")]
        public bool Status { set; get; }     
    }
}
