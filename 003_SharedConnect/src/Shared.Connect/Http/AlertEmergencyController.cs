/*
 * Binds the AlertEmergency method name to its request and response types through HttpAction.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class AlertEmergencyController : HttpAction<AlertEmergencyRequest, AlertEmergencyResponse>
    {
        public override string GetMethodName() => "AlertEmergency";
    }
}
