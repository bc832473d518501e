/*
 * Keeps at most one AlertModel per priority, keyed by the priority enum's integer value, and
 * recomputes Active as the alert with the largest key after every set or remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public partial class AlertModel
    {
        public AlertModel()
        {
        }

        public AlertModel(Enum priority, string msg)
        {
            Priority = priority;
            Msg = msg;
        }

        public AlertModel(Enum priority, string msg, Color bgColor) : this(priority, msg)
        {
            BgColor = bgColor;
        }

        public Color TextColor { get; set; } = Color.Default;

        public Color BgColor { get; set; } = Color.Default;
    }

    public partial class AlertViewModel
    {
        private Color _bgColor = Color.Default;
        private Color _textColor = Color.Default;
    }

    /// <summary>The alerts waiting to be shown, one per priority; the highest priority is shown.</summary>
    public class AlertViewModelManager
    {
        private readonly Dictionary<int, AlertModel> _alerts = new Dictionary<int, AlertModel>();

        public AlertModel Active { get; private set; }

        public AlertModel SetAlertModel(AlertModel alertModel)
        {
            // alertModel must not be null. An alert with the same integer priority, even from a
            // different enum type, replaces the stored one.
            _alerts[Key(alertModel.Priority)] = alertModel;
            return GetActiveHightPriority();
        }

        public AlertModel GetActiveHightPriority()
        {
            // With DisableNetwork (3) and GpsConnection (1) stored, Active is the network alert;
            // removing it makes the GPS alert active.
            Active = _alerts.Count == 0 ? null : _alerts[_alerts.Keys.Max()];
            return Active;
        }

        public AlertModel Get(Enum priority)
        {
            return _alerts.TryGetValue(Key(priority), out var model) ? model : null;
        }

        /// <summary>Removes the alert of the priority; returns the alert now shown, or null when none is left.</summary>
        public AlertModel Remove(Enum priority)
        {
            _alerts.Remove(Key(priority));
            return GetActiveHightPriority();
        }

        public void Deactive()
        {
            // Clears Active but keeps the stored alerts, so the next set, remove or
            // GetActiveHightPriority restores the highest one.
            Active = null;
        }

        public void Clear()
        {
            _alerts.Clear();
            Active = null;
        }

        private static int Key(Enum priority)
        {
            // A null priority is stored under key 0.
            return priority == null ? 0 : Convert.ToInt32(priority);
        }
    }
}
