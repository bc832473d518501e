/*
 * Reuses the GalteTix history tab view model unchanged, and its parameterless constructor adds
 * nothing.
 */
using Shared.Business.PartnerComponents.GalteTix.History;

namespace Shared.Business.PartnerComponents.WeldeMex.History
{
    public class HistoryTabViewJalbeTorViewModel : HistoryTabViewGalteTixViewModel
    {
        public HistoryTabViewJalbeTorViewModel()
        {
        }
    }
}
