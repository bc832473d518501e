/*
 * Reuses every SyncDataV5Request field and index unchanged, giving the V6 call a request type of
 * its own.
 */
namespace Shared.Connect.Http.Sync
{
	public class SyncDataV6Request: SyncDataV5Request
	{
	}
}
