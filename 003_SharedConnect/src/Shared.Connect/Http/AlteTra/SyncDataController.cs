/*
 * Pairs SyncDataAlteTraRequest with SyncDataAlteTraResponse under HttpAction and gives
 * "SyncDataAlteTra" as its method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.AlteTra
{
    public class SyncDataAlteTraController: HttpAction<SyncDataAlteTraRequest,SyncDataAlteTraResponse>
    {
        public override string GetMethodName()
        {
            return "SyncDataAlteTra";
        }
    }
}
