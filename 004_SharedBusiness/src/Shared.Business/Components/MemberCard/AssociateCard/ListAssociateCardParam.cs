/*
 * Holds a list of MemberCardV7Model card records passed as a parameter.
 */
using Shared.Connect.Controller.Card;
using System.Collections.Generic;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class ListAssociateCardParam
    {
        public List<MemberCardV7Model> CardDetails { get; set; }
    }
}
