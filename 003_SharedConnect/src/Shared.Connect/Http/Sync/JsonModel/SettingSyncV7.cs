/*
 * Gives the JSON form of one key/value setting, listed under Configs in SyncDataV7Response. The
 * JSON key Type fills the DataType enum.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class SettingSyncV7
    {
        [JsonProperty("Key")]
        public string Key { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("Type")]
        public DataType DataType { get; set; }
    }
}
