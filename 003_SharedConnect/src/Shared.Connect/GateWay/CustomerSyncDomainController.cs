/*
 * Gateway domain sync action whose only change to its base is returning the method name
 * CustomerSyncDomain.
 */
namespace Shared.Connect.GateWay
{
    public class CustomerSyncDomainController : BaseGateWayController<CustomerSyncDomainRequest, CustomerSyncDomainResponse>
    {
        protected override string GetMethodName()
        {
            return "CustomerSyncDomain";
        }
    }
}
