// Stand-in for Syncfusion.XForms.ComboBox: keeps SelectedItem and SelectedIndex in step with DataSource and
// raises SelectionChanged; the host or a test picks an item by setting SelectedItem or SelectedIndex.
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public enum MultiSelectMode
    {
        None,
        Delimiter,
        Token,
        SingleDeselect
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource),
            typeof(IEnumerable), typeof(SfComboBox), null, propertyChanged: (b, o, n) => ((SfComboBox)b).SyncIndex());

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfComboBox)b).OnSelectedItemChanged(n));

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex),
            typeof(int), typeof(SfComboBox), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfComboBox)b).OnSelectedIndexChanged((int)n));

        /// <summary>
        /// Stored but never read here, so items show no text; the library displays each item's
        /// property at this path.
        /// </summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfComboBox), null);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfComboBox), null);

        /// <summary>
        /// Stored but ignored in this stub, where selection stays one item. In the library, a
        /// multi-select mode makes SelectedItem hold a collection of the chosen items.
        /// </summary>
        public static readonly BindableProperty MultiSelectModeProperty =
            BindableProperty.Create(nameof(MultiSelectMode), typeof(MultiSelectMode), typeof(SfComboBox), MultiSelectMode.None);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public static readonly BindableProperty ShowBorderProperty =
            BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfComboBox), true);

        public static readonly BindableProperty ShowClearButtonProperty =
            BindableProperty.Create(nameof(ShowClearButton), typeof(bool), typeof(SfComboBox), true);

        public static readonly BindableProperty TextSizeProperty =
            BindableProperty.Create(nameof(TextSize), typeof(double), typeof(SfComboBox), 14d);

        public static readonly BindableProperty ItemPaddingProperty =
            BindableProperty.Create(nameof(ItemPadding), typeof(Thickness), typeof(SfComboBox), default(Thickness));

        private bool _syncing;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public string DisplayMemberPath { get => (string)GetValue(DisplayMemberPathProperty); set => SetValue(DisplayMemberPathProperty, value); }

        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        public MultiSelectMode MultiSelectMode { get => (MultiSelectMode)GetValue(MultiSelectModeProperty); set => SetValue(MultiSelectModeProperty, value); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }

        public bool ShowClearButton { get => (bool)GetValue(ShowClearButtonProperty); set => SetValue(ShowClearButtonProperty, value); }

        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }

        public Thickness ItemPadding { get => (Thickness)GetValue(ItemPaddingProperty); set => SetValue(ItemPaddingProperty, value); }

        private object[] Items => DataSource?.Cast<object>().ToArray() ?? Array.Empty<object>();

        private void OnSelectedItemChanged(object item)
        {
            if (_syncing) return;
            SyncIndex();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(item));
        }

        private void OnSelectedIndexChanged(int index)
        {
            if (_syncing) return;
            var items = Items;
            SelectedItem = index >= 0 && index < items.Length ? items[index] : null;
        }

        private void SyncIndex()
        {
            _syncing = true;
            try
            {
                var item = SelectedItem;
                SelectedIndex = item == null ? -1 : Array.IndexOf(Items, item);
            }
            finally
            {
                _syncing = false;
            }
        }
    }
}
