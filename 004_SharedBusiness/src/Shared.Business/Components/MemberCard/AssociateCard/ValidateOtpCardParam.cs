/*
 * Carries the input to the OTP confirmation view model: card details to display, plus the customer
 * data reused to request a new code. OtpTimeOut defaults to 60 seconds.
 */
using Shared.Connect.Controller.Account.Model;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class ValidateOtpCardParam
    {
        public string CardType { get; set; }
        public string CardClass { get; set; }
        public string CustomerName { get; set; }
        public string ConfirmMethod { get; set; }
        public int OtpTimeOut { get; set; } = 60;
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public GenderType Gender { get; set; }
        public double? DateOfBirth { get; set; }
    }
}
