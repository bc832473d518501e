/*
 * Ties bonus-point requests and responses to HttpAction under the server method name
 * CustGetRewardDetail.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// BonusPoints
    /// </summary>
    public class BonusPointsController : HttpAction<BonusPointsRequest, BonusPointsResponse>
    {
        public override string GetMethodName() => "CustGetRewardDetail";
    }
}
