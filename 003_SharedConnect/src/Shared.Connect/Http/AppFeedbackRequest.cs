/*
 * Feedback payload for AppFeedback. It carries the caller's phone number and password alongside a
 * title and body, numbered 0 to 3 for the SerializeByte format.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class AppFeedbackRequest
    {
        /// <summary>
        /// PhoneNumber
        /// </summary>
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Password
        /// </summary>
        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
        /// <summary>
        /// Title
        /// </summary>
        [PropertyIndex(Index = 2)]
        public string Title { get; set; }
        /// <summary>
        /// Content
        /// </summary>
        [PropertyIndex(Index = 3)]
        public string Content { get; set; }

    }
}
