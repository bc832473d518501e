/*
 * Holds a byte-serialized feedback type, listed in SyncDataResponse.FeedbackTypes, with indices 0
 * to 4.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class FeedbackTypeSync
    {
        [PropertyIndex(Index = 0)]
        public int FeedbackTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public string NameVi { get; set; }

        /// <summary>
        /// Order and FeesbackJson come after this obsolete entry, at indices 3 and 4.
        /// </summary>
        [PropertyIndex(Index = 2)]
        [Obsolete("Chuyển sang dùng đa ngôn ngữ. index nên không được xóa")]
        public string NameEn { get; set; }

        [PropertyIndex(Index = 3)]
        public int Order { get; set; }

        [PropertyIndex(Index = 4)]
        public string FeesbackJson { get; set; }
    }
}
