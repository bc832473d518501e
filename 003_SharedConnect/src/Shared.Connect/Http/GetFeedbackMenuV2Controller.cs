/*
 * Fetches the feedback menu as JSON, reusing the V1 GetFeedbackMenuRequest. The reply carries a
 * version number and a list of RatingStarModel entries keyed by RatingStarType, and each entry has
 * its own list of notes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// No GetMethodName override appears here, unlike the V1 HttpAction controller, so naming is
    /// left to HttpJsonAction.
    /// </summary>
    public class GetFeedbackMenuV2Controller : HttpJsonAction<GetFeedbackMenuRequest, GetFeedbackMenuV2Response>
    {
    }

    public class GetFeedbackMenuV2Response
    {
        [JsonProperty("CurrentVersion")]
        public int CurrentVersion { get; set; }

        [JsonProperty("Feedbacks")]
        public List<RatingStarModel> Feedbacks { get; set; }
    }
    public class RatingStarModel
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
        public List<RateNoteModel> NoteList { get; set; }

        /// <summary>
        /// This flag is sent with each star entry alongside NoteList. Nothing in this class ties it
        /// to whether NoteList is empty or null.
        /// </summary>
        [JsonProperty("IsReasonListShow")]
        public bool IsReasonListShow { get; set; }
    }

    public class RateNoteModel
    {
        [JsonProperty("FeedbackTypeId")]
        public int FeedbackTypeId { get; set; }

        /// <summary>
        /// Names come as NameVi and NameEn here, whereas RateNoteModelV3 carries a single Name.
        /// </summary>
        [JsonProperty("NameVi")]
        public string NameVi { get; set; }

        [JsonProperty("NameEn")]
        public string NameEn { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }

        [JsonProperty("LikeDislike")]
        public int LikeDislike { get; set; }

        [JsonProperty("Rating")]
        public int Rating { get; set; }

        /// <summary>
        /// Kept as a plain string, so Newtonsoft binds only a JSON string here, and a JSON object
        /// in this slot would fail to deserialize. Any structure inside is left to the reader.
        /// </summary>
        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
}
