/*
 * Holds an alert's message, a priority stored as any enum value and compared by its underlying
 * integer, and an action kept out of JSON serialization.
 */
using System;
using Newtonsoft.Json;
using Shared.Core.Utilities;

namespace Shared.Core.Widget
{
    public partial class AlertModel : IComparable<AlertModel>
    {
        public string Msg { get; set; }

        public Enum Priority { get; set; }

        [JsonIgnore]
        public Action CommandExecute { get; set; }

        public bool IsPriorityLessThan(AlertModel model)
        {
            // A null model counts as outranking this one, so the result is true.
            return model is null || Convert.ToInt32(Priority) < Convert.ToInt32(model.Priority);
        }

        public int CompareTo(AlertModel other)
        {
            return Utils.Increase(Priority, other.Priority);
        }
    }
}
