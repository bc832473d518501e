/*
 * Inherits NavigationNextPage unchanged and adds no members of its own.
 */
using Shared.Business.Components;

namespace Shared.Business.PartnerComponents.HnRaldeZa
{
    public class NavigationNextPageOfRaldeZa : NavigationNextPage
    {
    }
}
