/*
 * Binds CarNearRequest to CarNearResponse on HttpAction under the method name RealTimeCarInfo4.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class RealTimeCarInfo4Controller : HttpAction<CarNearRequest, CarNearResponse>
	{
		public override string GetMethodName()
		{
			return "RealTimeCarInfo4";
		}
	}
}
