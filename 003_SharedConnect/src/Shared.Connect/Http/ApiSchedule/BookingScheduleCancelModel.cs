/*
 * The cancel request holds only a mobile number. The response returns a
 * BookingScheduleCancelStatus and a message string, at indexes 0 and 1.
 */
using Shared.Connect.Constant;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.ApiSchedule
{
    public class BookingScheduleCancelRequest
    {
        [PropertyIndex(Index = 0)]
        public string Mobile { get; set; }
    }

    public class BookingScheduleCancelResponse
    {
        [PropertyIndex(Index = 0)]
        public BookingScheduleCancelStatus Status { get; set; }

        [PropertyIndex(Index = 1)]
        public string Message { get; set; }
    }
}
