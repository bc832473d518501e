/*
 * Pairs SyncDataV6Request with SyncDataV6Response on HttpAction; everything else comes from the
 * base class.
 */
using Shared.Connect.Http.Core;
namespace Shared.Connect.Http.Sync
{
	public class SyncDataV6Controller: HttpAction<SyncDataV6Request, SyncDataV6Response>
	{
	}
}
