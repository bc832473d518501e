/*
 * State filter for history queries; All is the zero default.
 */
namespace Shared.Connect.Controller.ApiHistory
{
    public enum HistoryFilterStateEnum
    {
        All = 0,
        OrderNew = 1,
        Progress = 2,
        Completed = 3,
        Finished = 4,
        Canceled = 5,
    }
}
