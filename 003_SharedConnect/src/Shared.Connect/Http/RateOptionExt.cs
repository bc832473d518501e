/*
 * Defines the V3 feedback menu call on BaseController. Its request and response are JSON-only
 * versions of the V2 shapes, and each note carries one Name, where V2's RateNoteModel has NameVi
 * and NameEn.
 */
using System.Collections.Generic;
using Shared.Connect.ApiCore;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Model;
namespace Shared.Connect.Http
{
    public class GetFeedbackMenuV3Controller : BaseController<GetFeedbackMenuV3Request, GetFeedbackMenuV3Response>
    {
    }

    /// <summary>
    /// Has the same two fields and JSON names as GetFeedbackMenuRequest but no PropertyIndex
    /// attributes, so it maps only to JSON.
    /// </summary>
    public class GetFeedbackMenuV3Request
    {
        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("CurrentVersion")]
        public int CurrentVersion { get; set; }
    }
    public class GetFeedbackMenuV3Response
    {
        [JsonProperty("CurrentVersion")]
        public int CurrentVersion { get; set; }

        [JsonProperty("Feedbacks")]
        public List<RatingStarModelV3> Feedbacks { get; set; }
    }

    public class RateNoteModelV3
    {
        [JsonProperty("FeedbackTypeId")]
        public int FeedbackTypeId { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }

        [JsonProperty("LikeDislike")]
        public int LikeDislike { get; set; }

        [JsonProperty("Rating")]
        public int Rating { get; set; }

        /// <summary>
        /// As in V2, the extension data stays a raw string, and any structure inside it is left to
        /// the reader.
        /// </summary>
        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
    /// <summary>
    /// Matches RatingStarModel except that NoteList holds RateNoteModelV3 items. The two are
    /// separate classes, so a change to one is not carried over to the other.
    /// </summary>
    public class RatingStarModelV3
    {
        [JsonProperty("Rating")]
        public RatingStarType Rating { get; set; } // Rating from 1 - 5

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("TextCommand")]
        public string TextCommand { get; set; }

        [JsonProperty("NoteList")]
        public List<RateNoteModelV3> NoteList { get; set; }

        [JsonProperty("IsReasonListShow")]
        public bool IsReasonListShow { get; set; }
    }
}
