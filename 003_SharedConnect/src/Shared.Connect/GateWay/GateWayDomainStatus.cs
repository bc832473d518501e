/*
 * Three gateway domain states; Updating is another name for UpdateServer (1).
 */
namespace Shared.Connect.GateWay
{
    public enum GateWayDomainStatus
    {
        Normal, 
        UpdateServer,
        ExpireServer,
        Updating = UpdateServer
    }
}
