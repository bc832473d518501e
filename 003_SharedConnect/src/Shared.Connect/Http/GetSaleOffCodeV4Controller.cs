/*
 * Binds PromotionRequest to PromotionResponseV4 on HttpAction and supplies the method name
 * GetSaleOffCodeV4 through the GetMethodName override.
 */
using Shared.Connect.Http.Core;
namespace Shared.Connect.Http
{
	public class GetSaleOffCodeV4Controller : HttpAction<PromotionRequest, PromotionResponseV4>
	{
		public override string GetMethodName()
		{
			return "GetSaleOffCodeV4";
		}
	}
}
