/*
 * Pairs UpLoadTokenRequest with UpLoadTokenReponse on HttpAction under the method name
 * UpdateDeviceToken.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{

	public class UpdateDeviceTokenController : HttpAction<UpLoadTokenRequest, UpLoadTokenReponse>
	{
		public override string GetMethodName()
		{
			return "UpdateDeviceToken";
		}
	}
}
