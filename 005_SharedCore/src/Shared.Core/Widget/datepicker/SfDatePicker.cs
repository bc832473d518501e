/*
 * A three-column day, month and year picker built on Syncfusion's SfPicker, plus a dialog subclass
 * around it. BaseDatePicker fills the columns with zero-padded strings and rebuilds them whenever
 * FromYear or ToYear changes; GetDateTimeSelected turns a selection back into a DateTime, clamping
 * out-of-range parts. SfDatePicker stores a callback in Show, sets the selection and opens; OK
 * runs the optional IsDateValid check and then hands the selection to the callback once, while
 * Cancel drops it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;

namespace Shared.Core.Widget.datepicker
{
    /// <summary>A picker of three columns: day, month and year (from FromYear to this year), each item a two- or four-digit string.</summary>
    public class BaseDatePicker : SfPicker
    {
        /// <summary>
        /// The default is computed from DateTime.Now once, when the type is initialised, so it
        /// stays fixed for the rest of the run at 100 years before that year.
        /// </summary>
        public static readonly BindableProperty FromYearProperty = BindableProperty.Create(nameof(FromYear), typeof(int), typeof(BaseDatePicker),
            DateTime.Now.Year - 100, propertyChanged: (b, o, n) => ((BaseDatePicker)b).FillColumns());

        public static readonly BindableProperty ToYearProperty = BindableProperty.Create(nameof(ToYear), typeof(int), typeof(BaseDatePicker),
            DateTime.Now.Year, propertyChanged: (b, o, n) => ((BaseDatePicker)b).FillColumns());

        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(BaseDatePicker), string.Empty);

        public BaseDatePicker()
        {
            FillColumns();
        }

        public int FromYear
        {
            get => (int)GetValue(FromYearProperty);
            set => SetValue(FromYearProperty, value);
        }

        public int ToYear
        {
            get => (int)GetValue(ToYearProperty);
            set => SetValue(ToYearProperty, value);
        }

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        public ObservableCollection<string> Days { get; } = new ObservableCollection<string>();

        public ObservableCollection<string> Months { get; } = new ObservableCollection<string>();

        public ObservableCollection<string> Years { get; } = new ObservableCollection<string>();

        public static IList<string> ToItems(DateTime date)
        {
            return new ObservableCollection<string>
            {
                date.Day.ToString("00"),
                date.Month.ToString("00"),
                date.Year.ToString(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>The date of a selection [day, month, year]; a day past the month's end is the month's last day.</summary>
        public DateTime GetDateTimeSelected(object selected)
        {
            if (selected is DateTime dateTime)
            {
                return dateTime;
            }
            // Each item is turned into a string with ToString, so string and numeric selections
            // are parsed alike; a null or non-enumerable selection leaves items null.
            var items = (selected as IEnumerable)?.Cast<object>().Select(o => o?.ToString()).ToList();
            if (items == null || items.Count < 3
                || !int.TryParse(items[0], out var day) || !int.TryParse(items[1], out var month) || !int.TryParse(items[2], out var year))
            {
                // Fewer than three items, or any part that is not an integer, gives today's date
                // instead of an exception.
                return DateTime.Now.Date;
            }
            // Month and year are clamped into DateTime's valid ranges before DaysInMonth, which
            // would throw otherwise; the day is then clamped to the month's length, so day 31 of
            // month 02 in a non-leap year becomes 28 and day 0 becomes 1.
            month = Math.Min(Math.Max(month, 1), 12);
            year = Math.Min(Math.Max(year, 1), 9999);
            return new DateTime(year, month, Math.Min(Math.Max(day, 1), DateTime.DaysInMonth(year, month)));
        }

        private void FillColumns()
        {
            Fill(Days, Enumerable.Range(1, 31).Select(d => d.ToString("00")));
            Fill(Months, Enumerable.Range(1, 12).Select(m => m.ToString("00")));
            // Taking the smaller year keeps the count positive when FromYear is above ToYear; then
            // from equals ToYear, the count is 1, and the column holds ToYear alone.
            var from = Math.Min(FromYear, ToYear);
            Fill(Years, Enumerable.Range(from, ToYear - from + 1).Select(y => y.ToString(CultureInfo.InvariantCulture)));
            // A new outer collection is assigned on each fill, while the three column collections
            // are reused and cleared in place.
            ItemsSource = new ObservableCollection<object> { Days, Months, Years };
        }

        private static void Fill(ObservableCollection<string> column, IEnumerable<string> items)
        {
            column.Clear();
            foreach (var item in items)
            {
                column.Add(item);
            }
        }
    }

    /// <summary>A date picker dialog: Show opens it on a date and calls back with the selection when OK is pressed and the date is valid.</summary>
    public class SfDatePicker : BaseDatePicker
    {
        private Action<object> _onSelected;

        public SfDatePicker()
        {
            OkButtonClicked += OnOkButtonClicked;
            CancelButtonClicked += (s, e) => _onSelected = null;
        }

        /// <summary>Checks a selection before it is accepted (the checker may tell the user why not).</summary>
        public Func<object, bool> IsDateValid { get; set; }

        public void Show(DateTime date, Action<object> onSelected)
        {
            _onSelected = onSelected;
            // ToItems produces the same zero-padded day and month strings the columns hold, so the
            // selection uses the columns' own format.
            SelectedItem = ToItems(date);
            IsVisible = true;
            IsOpen = true;
        }

        /// <summary>Opens on the given date (today when it is none) and calls back with the selection [day, month, year].</summary>
        public void Show(object date, Action<ObservableCollection<object>> onSelected)
        {
            // Passes the selection on as an ObservableCollection, copying any other enumerable
            // into one and turning a non-enumerable value into an empty collection.
            Show(date is DateTime dateTime ? dateTime : DateTime.Now, selected => onSelected?.Invoke(
                selected as ObservableCollection<object> ?? new ObservableCollection<object>((selected as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())));
        }

        private void OnOkButtonClicked(object sender, SelectionChangedEventArgs e)
        {
            // Falls back to the picker's SelectedItem when the event carries no new value.
            var selected = e.NewValue ?? SelectedItem;
            // A failed check returns early and keeps the callback, so a later OK with a valid date
            // still reaches it.
            if (IsDateValid != null && !IsDateValid(selected))
            {
                return;
            }
            // The callback is cleared before it runs, so each Show delivers at most one selection,
            // and a Show called from inside the callback keeps its new callback.
            var callback = _onSelected;
            _onSelected = null;
            callback?.Invoke(selected);
        }
    }
}
