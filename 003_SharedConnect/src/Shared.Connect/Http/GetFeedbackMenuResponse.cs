/*
 * Describes a feedback menu: a version number plus a list of feedback types, each with an id,
 * names, an image link, two byte-sized fields and an extra JSON string.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class GetFeedbackMenuResponse 
    {
        /// <summary>
        /// CurrentVersion takes index 1 and Feedbacks takes index 2; no property takes index 0.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public int CurrentVersion { get; set; }

        [PropertyIndex(Index = 2)]
        public List<FeedbackMenuItem> Feedbacks { get; set; }
    }

    public class FeedbackMenuItem
    {
        [PropertyIndex(Index = 0)]
        public int FeedbackTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public string NameVi { get; set; }

        /// <summary>
        /// NameEn is marked obsolete in favour of multi-language names, but the attribute note asks
        /// that its index not be removed, so index 2 stays with this property.
        /// </summary>
        [PropertyIndex(Index = 2)]
        [Obsolete("Chuyển sang dùng đa ngôn ngữ. index nên không được xóa")]
        public string NameEn { get; set; }

        [PropertyIndex(Index = 3)]
        public string ImageLink { get; set; }

        [PropertyIndex(Index = 4)]
        public byte LikeDislike { get; set; }

        [PropertyIndex(Index = 5)]
        public byte Rating { get; set; }

        [PropertyIndex(Index = 6)]
        public string ExtendJson { get; set; }
    }
}
