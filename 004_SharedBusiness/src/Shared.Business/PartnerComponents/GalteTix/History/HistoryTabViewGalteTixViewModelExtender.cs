/*
 * Loads history only when the view model has no items: setup when Param is null, otherwise a
 * refresh; the task returned is already complete.
 */
using System.Threading.Tasks;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    public static class HistoryTabViewGalteTixViewModelExtender
    {
        public static Task EnsureIsFetched(this HistoryTabViewGalteTixViewModel viewModel)
        {
            if (viewModel == null || viewModel.DataSet?.Count > 0) return Task.CompletedTask;
            if (viewModel.Param == null)
                viewModel.UpdateParam(null);
            else
                viewModel.Update();
            return Task.CompletedTask;
        }
    }
}
