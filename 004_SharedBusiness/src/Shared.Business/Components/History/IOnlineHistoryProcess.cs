/*
 * Contract for loading the booking history list and handling taps on its items.
 */
using System.Threading.Tasks;

namespace Shared.Business.Components.History
{
    public interface IOnlineHistoryProcess
    {
        Task GetListBookHistories();

        void ItemTappedExecute(HistoryItem item, HistoryPageParam param);
    }
}
