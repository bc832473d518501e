/*
 * Version-4 online history. The controller overrides GetMethodName to return a fixed name, and its
 * request and response add nothing to the V3 history types, so payloads match V3.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Http.ApiHistory;

namespace Shared.Connect.Controller.ApiHistory
{
    public class OnlineHistoryV4Controller : BaseController<HistoryRequestV4, HistoryResponseV4>
    {
        protected override string GetMethodName()
        {
            return "OnlineHistoryV4";
        }
    }
    
    public class HistoryRequestV4 : HistoryRequestV3
    {
        
    }
    
    public class HistoryResponseV4 : HistoryResponseV3
    {
        
    }
   
    
}
