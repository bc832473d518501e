/*
 * Fetches onboarding content under the method name "Onboarding", which differs from the class
 * name, with a request that has no fields.
 */
using Newtonsoft.Json;
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class GetOverviewController : HttpAction<GetOverviewRequest, GetOverviewResponse>
    {
        public override string GetMethodName()
        {
            return "Onboarding";
        }
    }
    public class GetOverviewRequest { }
}
