/*
 * The cancel request names a booking by BookCode and CompanyId and sends the phone and password
 * with it. The response reports the result only as a single bool.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.ApiSchedule
{
    public class CancelScheduleRequestModel
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string BookCode { get; set; }
        [PropertyIndex(Index = 3)]
        public int CompanyId { get; set; }
    }
    
    public class CancelScheduleReponseModel
    {
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }
}
