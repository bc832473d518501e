/*
 * Adds Xamarin.Forms colour properties to the history list item and history model, for state text
 * and vehicle tint.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class HistoryItem
    {
        public Color TextColorState { get; set; }

        public Color VehicleTintColor { get; set; }
    }

    public partial class HistoryModel
    {
        public Color TextColorState { get; set; }
    }
}
