// Stand-in for Syncfusion.DataSource: groups the records of a source collection as the list views show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;

namespace Syncfusion.DataSource
{
    public class GroupDescriptor
    {
        public string PropertyName { get; set; }

        public Func<object, object> KeySelector { get; set; }

        internal object GetKey(object item)
        {
            if (KeySelector != null) return KeySelector(item);
            return PropertyPath.GetValue(item, PropertyName);
        }
    }

    public class GroupResult
    {
        internal GroupResult(object key)
        {
            Key = key;
        }

        public object Key { get; }

        public List<object> Items { get; } = new List<object>();

        public override string ToString() => Key?.ToString() ?? string.Empty;
    }

    public class DataSource
    {
        private IEnumerable _source;

        public DataSource()
        {
            GroupDescriptors.CollectionChanged += (s, e) => Refresh();
        }

        public event EventHandler DisplayItemsChanged;

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();

        public IEnumerable Source
        {
            get => _source;
            set
            {
                if (ReferenceEquals(_source, value)) return;
                if (_source is INotifyCollectionChanged oldSource) oldSource.CollectionChanged -= OnSourceChanged;
                _source = value;
                if (_source is INotifyCollectionChanged newSource) newSource.CollectionChanged += OnSourceChanged;
                Refresh();
            }
        }

        /// <summary>Group headers (<see cref="GroupResult"/>) followed by their records, in display order.</summary>
        public IReadOnlyList<object> DisplayItems { get; private set; } = new List<object>();

        public void Refresh()
        {
            var records = new List<object>();
            if (_source != null)
            {
                foreach (var item in _source) records.Add(item);
            }

            var display = new List<object>();
            if (GroupDescriptors.Count == 0)
            {
                display.AddRange(records);
            }
            else
            {
                // Only the first descriptor is applied, so any further descriptors are ignored,
                // whereas Syncfusion's data source nests one level of groups per descriptor.
                foreach (var group in Group(records, GroupDescriptors[0]))
                {
                    display.Add(group);
                    display.AddRange(group.Items);
                }
            }

            DisplayItems = display;
            DisplayItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        /// <summary>The records grouped by the key of <paramref name="descriptor"/>, groups in the order of their first record (the app groups by one descriptor).</summary>
        private static List<GroupResult> Group(List<object> records, GroupDescriptor descriptor)
        {
            var groups = new List<GroupResult>();
            var byKey = new Dictionary<object, GroupResult>();
            GroupResult nullGroup = null;
            foreach (var record in records)
            {
                var key = descriptor.GetKey(record);
                GroupResult group;
                if (key == null)
                {
                    group = nullGroup ??= new GroupResult(null);
                }
                else if (!byKey.TryGetValue(key, out group))
                {
                    group = new GroupResult(key);
                    byKey[key] = group;
                }

                if (!groups.Contains(group)) groups.Add(group);
                group.Items.Add(record);
            }

            return groups;
        }
    }

    internal static class PropertyPath
    {
        public static object GetValue(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path)) return item;
            foreach (var part in path.Split('.'))
            {
                if (item == null) return null;
                var property = item.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                item = property?.GetValue(item);
            }

            return item;
        }
    }
}
