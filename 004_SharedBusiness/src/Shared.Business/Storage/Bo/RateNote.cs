/*
 * Describes a rating note with its feedback type id, Vietnamese name, image, like or dislike
 * value, rating and raw extra JSON.
 */
namespace Shared.Business.Storage.Bo
{
    public class RateNote
    {
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        public string ImageLink { get; set; }
        public int LikeDislike { get; set; }
        public int Rating { get; set; }
        public string ExtendJson { get; set; }
    }
}
