/*
 * Response for AppFeedback carrying one status flag at index 0.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class AppFeedbackResponse
    {
        /// <summary>
        /// Status
        /// </summary>
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }

}
