/*
 * View models for check boxes, radio buttons and combo boxes. Their constructors default the tap
 * delay to 0, so taps on these controls are not throttled. ComboBoxViewModel keeps SelectedItem,
 * SelectedIndex, each item's IsSelected and Model in step: setting either selection property
 * updates the other three. Items that implement IDataTemplateSelector, such as
 * ComboBoxItemViewModel, carry their own IsSelected flag, which the combo box writes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Core.Template;

namespace Shared.Core.MVVM
{
    public class CheckBoxViewModel<TModel> : LabelViewModel<string, TModel>
    {
        private bool _isChecked;

        public CheckBoxViewModel(Action action = null, long delay = 0) : base(action, delay)
        {
        }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        /// <summary>
        /// A disabled check box ignores its tap before the base check runs.
        /// </summary>
        protected override void Execute()
        {
            if (!IsEnabled)
            {
                return;
            }

            base.Execute();
        }
    }

    public class CheckBoxViewModel : CheckBoxViewModel<object>
    {
        public CheckBoxViewModel(Action action = null, long delay = 0) : base(action, delay)
        {
        }
    }

    public class RadioButtonViewModel<TModel> : LabelViewModel<string, TModel>
    {
        private bool _isChecked;

        public RadioButtonViewModel(Action action = null, long delay = 0) : base(action, delay)
        {
        }

        /// <summary>The value chosen in the radio group (its model).</summary>
        public TModel Value
        {
            get => Model;
            set
            {
                Model = value;
                // After Model's own notification, raises one more so bindings to Value refresh
                // too.
                OnPropertyChanged();
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }

    public class ComboBoxItemViewModel<TModel> : LabelViewModel<string, TModel>, IDataTemplateSelector
    {
        public ComboBoxItemViewModel(Action action = null, long delay = 0) : base(action, delay)
        {
        }

        /// <summary>
        /// Builds a ready item with no tap action; isSelected marks the item that a combo box picks
        /// first.
        /// </summary>
        public ComboBoxItemViewModel(TModel model, string text, bool isSelected = false) : base(null, 0)
        {
            Model = model;
            Text = text;
            IsSelected = isSelected;
        }

        /// <summary>
        /// Returns the label, so a picker that shows its items as strings shows the label.
        /// </summary>
        public override string ToString() => Text;
    }

    /// <summary>
    /// TItem must be a class so that items can be compared by reference and the selection can be
    /// null.
    /// </summary>
    public class ComboBoxViewModel<TItem> : LabelViewModel<string> where TItem : class
    {
        private ObservableCollection<TItem> _items = new ObservableCollection<TItem>();
        private TItem _selectedItem;
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        private int _selectedIndex = -1;

        public ComboBoxViewModel(Action action = null, long delay = 0) : base(action, delay)
        {
        }

        public ComboBoxViewModel(ObservableCollection<TItem> dataSource, long delay = 500) : base(null, delay)
        {
            _items = dataSource ?? new ObservableCollection<TItem>();
            // Picks the first item already flagged IsSelected. With none, the selection stays null
            // and the index stays -1.
            SelectedItem = _items.FirstOrDefault(i => i is IDataTemplateSelector { IsSelected: true });
        }

        public ObservableCollection<TItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public ObservableCollection<TItem> DataSource
        {
            get => Items;
            set
            {
                Items = value;
                OnPropertyChanged();
            }
        }

        public TItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Returns when the same item is set again. This also ends the loop with
                // SelectedIndex: setting the index sets this item, which sets the same index,
                // which SetProperty then rejects.
                if (!SetProperty(ref _selectedItem, value))
                {
                    return;
                }

                foreach (var item in _items ?? new ObservableCollection<TItem>())
                {
                    if (item is IDataTemplateSelector selector)
                    {
                        // Flags only the chosen item by reference, so equal-looking duplicates are
                        // not selected together.
                        selector.IsSelected = ReferenceEquals(item, value);
                    }
                }

                // An item that is not in the list gives -1.
                SelectedIndex = _items?.IndexOf(value) ?? -1;
                Model = value;
            }
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                // An out-of-range index such as -1 is stored but leaves SelectedItem as it was.
                if (SetProperty(ref _selectedIndex, value) && _items != null && value >= 0 && value < _items.Count)
                {
                    SelectedItem = _items[value];
                }
            }
        }
    }
}
