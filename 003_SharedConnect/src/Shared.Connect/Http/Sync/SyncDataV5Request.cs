/*
 * Extends SyncDataV4Request with a user name, a short language code and a highlight version at
 * indexes 10 to 12, continuing after the base's last index 9.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV5Request : SyncDataV4Request
	{
		[PropertyIndex(Index = 10)]
		public string UserName { get; set; }

		[PropertyIndex(Index = 11)]
		public short Language { get; set; }

		[PropertyIndex(Index = 12)]
		public int HighLightVersion { get; set; }
	}
}
