/*
 * Holds a byte-serialized key/value setting with indices 0 to 2. DataType is a plain int here,
 * unlike the DataType enum in SettingSyncV7.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class SettingSync
    {
        [PropertyIndex(Index = 0)]
        public string Key { get; set; }

        [PropertyIndex(Index = 1)]
        public string Value { get; set; }

        [PropertyIndex(Index = 2)]
        public int DataType { get; set; }
    }
}
