/*
 * Pairs SyncDataV7Request with SyncDataV7Response on BaseController from ApiCore instead of
 * HttpAction.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV7Controller : BaseController<SyncDataV7Request, SyncDataV7Response>
	{

	}
}
