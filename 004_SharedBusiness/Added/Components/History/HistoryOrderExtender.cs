using Shared.Core.Utilities;

namespace Shared.Business.Components.History.HistoryOrders
{
    public static class HistoryOrderExtender
    {
        public static bool IsValidImagePath(this string url)
        {
            return Utils.IsValidImagePath(url);
        }
    }
}
