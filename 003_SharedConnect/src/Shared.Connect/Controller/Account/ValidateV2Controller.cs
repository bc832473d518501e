/*
 * Binds ValidateV2Request and ValidateV2Response to HttpJsonAction. The controller declares no
 * members, so all of its behaviour comes from that base.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Xamarin.Essentials;
using Newtonsoft.Json;

using Shared.Connect.Controller.ApiConfig;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Account
{
	public class ValidateV2Controller : HttpJsonAction<ValidateV2Request, ValidateV2Response>
    {
    }
}
