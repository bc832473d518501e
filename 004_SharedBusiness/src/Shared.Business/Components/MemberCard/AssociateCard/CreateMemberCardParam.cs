/*
 * Carries prefilled customer details into the member card form; null fields fall back to the
 * signed-in user's data.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class CreateMemberCardParam: BindableBase
    {
        public string CustomerName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public long Birthday { get; set; }
    }
}
