/*
 * Holds one rating entry: a book id, its score and a feedback type id.
 */
namespace Shared.Business.Components.History
{
	public class ModelRating
    {
	    public string BookId { get; set; }
	    public int Rating { get; set; }
        public int FeedbackTypeId { get; set; }
    }
}
