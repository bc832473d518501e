/*
 * Binds SyncDataV4Request to SyncDataV4Response on HttpAction under the method name SyncDataV4.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV4Controller : HttpAction<SyncDataV4Request, SyncDataV4Response>
	{
        public override string GetMethodName()
		{
			return "SyncDataV4";
		}
	}
}
