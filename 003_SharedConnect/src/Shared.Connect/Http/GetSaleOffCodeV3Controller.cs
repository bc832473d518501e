/*
 * Binds PromotionRequest to PromotionResponseV3 on HttpAction and supplies the method name
 * GetSaleOffCodeV3 through the GetMethodName override.
 */
using Shared.Connect.Http.Core;
namespace Shared.Connect.Http
{
	public class GetSaleOffCodeV3Controller : HttpAction<PromotionRequest, PromotionResponseV3>
	{
		public override string GetMethodName()
		{
			return "GetSaleOffCodeV3";
		}
	}
}
