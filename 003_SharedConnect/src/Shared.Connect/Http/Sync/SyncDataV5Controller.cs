/*
 * Binds SyncDataV5Request to SyncDataV5Response on HttpAction under the method name SyncDataV5.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV5Controller : HttpAction<SyncDataV5Request, SyncDataV5Response>
	{
		public override string GetMethodName()
		{
			return "SyncDataV5";
		}
	}
}
