/*
 * Derives from SyncDataV4Response, not from SyncDataV5Response, and declares its own highlight
 * pair at 18 and 19 with HighlightAddressSyncV2 entries, then adds two long values, DateTimeNow
 * and VersionApi, at 20 and 21.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV6Response : SyncDataV4Response
    {
		[PropertyIndex(Index = 18)]
		public int HighLightVersion { get; set; }

		[PropertyIndex(Index = 19)]
		public List<HighlightAddressSyncV2> HighLights { get; set; }

        [PropertyIndex(Index = 20)]
        public long DateTimeNow { get; set; }

        [PropertyIndex(Index = 21)]
        public long VersionApi { get; set; }

    }
}
