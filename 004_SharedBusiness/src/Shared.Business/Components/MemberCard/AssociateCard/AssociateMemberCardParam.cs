/*
 * Holds an optional member card and a flag for whether the list page is the origin.
 */
using Shared.Connect.Controller.Card;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class AssociateMemberCardParam
    {
        public MemberCardV7Model? AssociatingCard { get; set; }
        public bool IsFromListPage { get; set; }
    }
}
