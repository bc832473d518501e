/*
 * Defines the JSON shapes for the third driver feedback action. The request carries the caller's
 * phone and password, the booking and driver codes, a company id, a rating, notes, a booking time
 * and a list of feedback type ids. The response returns a list of ints under BookingFeedback. The
 * V4 request derives from this request type.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class DriverFeedbackV3Controller : HttpJsonAction<BookingFeedbackV3Request, BookingFeedbackV3Response>
    {
        
    }
    
    public class  BookingFeedbackV3Request
    {
        [JsonProperty("Phone")]
        public string Phone { set; get; }
        
        [JsonProperty("Password")]
        public string Password { set; get; }
        
        [JsonProperty("BookCode")]
        public string BookCode { set; get; }
        
        [JsonProperty("StrDriverCode")]
        public string StrDriverCode { set; get; }
        
        [JsonProperty("CompanyId")]
        public int CompanyId { set; get; }
        
        /// <summary>
        /// The rating is a byte, so it must fit in 0 to 255, and an int value needs a cast to be
        /// assigned.
        /// </summary>
        [JsonProperty("RateNumber")]
        public byte RateNumber { set; get; }
        
        [JsonProperty("Notes")]
        public string Notes { set; get; }
        
        /// <summary>
        /// The booking time is an int here, unlike the long timestamps used by the news and history
        /// types.
        /// </summary>
        [JsonProperty("BookingTime")]
        public int BookingTime { set; get; }
        
        [JsonProperty("FeedbackTypeIdList")]
        public List<int> FeedbackTypeIdList { set; get; }
    }

    public class BookingFeedbackV3Response
    {
        [JsonProperty("BookingFeedback")]
        public List<int> BookingFeedback { get; set; }
    }
}
