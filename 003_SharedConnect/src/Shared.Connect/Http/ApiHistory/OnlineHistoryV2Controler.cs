/*
 * Pairs HistoryRequest with HistoryResponse under HttpAction and gives "OnlineHistoryV2" as the
 * method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.ApiHistory
{
    public class OnlineHistoryV2Controller :
        HttpAction<HistoryRequest,HistoryResponse>
    {
        public override string GetMethodName()
        {
            return "OnlineHistoryV2";
        }
    }
}
