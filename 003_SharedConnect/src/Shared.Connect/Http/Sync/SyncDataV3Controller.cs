/*
 * Binds SyncDataV3Request to SyncDataV3Response on HttpAction under the method name SyncDataV3.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV3Controller : HttpAction<SyncDataV3Request, SyncDataV3Response>
	{
		public override string GetMethodName()
		{
			return "SyncDataV3";
		}
	}
}
