/*
 * Pairs BookingFeedbackLikeRequest with BookingFeedbackLikeResponse and names the call LikeDriver
 * through the GetMethodName override.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
	public class LikeDriverController : HttpAction<BookingFeedbackLikeRequest, BookingFeedbackLikeResponse>
	{
		public override string GetMethodName()
		{
			return "LikeDriver";
		}
	}
}
