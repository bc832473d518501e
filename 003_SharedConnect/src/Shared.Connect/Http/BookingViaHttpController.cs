using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đặt xe giùm (Booking via another person phone number)
    /// </summary>
    public class BookingViaHttpController : HttpAction<BookingViaRequestModel, BookingViaReponseModel>
    {
        public override string GetMethodName()
        {
            return "BookingViaHTTP";
        }
    }
}
