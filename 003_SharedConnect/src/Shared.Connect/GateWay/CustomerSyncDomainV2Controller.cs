/*
 * Binds the V2 domain sync types to BaseController, not BaseGateWayController.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.GateWay
{
    public class CustomerSyncDomainV2Controller : BaseController<CustomerSyncDomainV2Request, CustomerSyncDomainV2Response>
    {
    }
}
