// Stand-in for Xamarin.Forms: resource dictionaries with merged dictionaries and change notification.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms
{
    public class ResourceDictionary : IDictionary<string, object>
    {
        readonly Dictionary<string, object> inner = new Dictionary<string, object>();
        readonly ObservableCollection<ResourceDictionary> merged = new ObservableCollection<ResourceDictionary>();

        public ResourceDictionary()
        {
            merged.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (ResourceDictionary d in e.NewItems)
                        d.ValuesChanged += OnMergedChanged;
                }
                if (e.OldItems != null)
                {
                    foreach (ResourceDictionary d in e.OldItems)
                        d.ValuesChanged -= OnMergedChanged;
                }
                RaiseChanged();
            };
        }

        internal event EventHandler ValuesChanged;

        public ICollection<ResourceDictionary> MergedDictionaries => merged;

        public Uri Source { get; set; }

        void OnMergedChanged(object sender, EventArgs e) => RaiseChanged();

        void RaiseChanged() => ValuesChanged?.Invoke(this, EventArgs.Empty);

        public object this[string key]
        {
            get
            {
                if (TryGetValue(key, out var value))
                    return value;
                throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            }
            set
            {
                inner[key] = value;
                RaiseChanged();
            }
        }

        public ICollection<string> Keys => inner.Keys;
        public ICollection<object> Values => inner.Values;
        public int Count => inner.Count;
        public bool IsReadOnly => false;

        public void Add(string key, object value)
        {
            if (inner.ContainsKey(key))
                throw new ArgumentException($"A resource with the key '{key}' is already present in the ResourceDictionary.");
            inner.Add(key, value);
            RaiseChanged();
        }

        public void Add(Style style)
        {
            // An implicit style for a type that already has one replaces it here, whereas
            // Xamarin.Forms adds it under the type's full name and throws on the duplicate key.
            inner[style.TargetType.FullName] = style;
            RaiseChanged();
        }

        public void Add(ResourceDictionary mergedResourceDictionary) => merged.Add(mergedResourceDictionary);

        public void Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);

        public bool ContainsKey(string key) => TryGetValue(key, out _);

        public bool Remove(string key)
        {
            var removed = inner.Remove(key);
            if (removed)
                RaiseChanged();
            return removed;
        }

        public bool Remove(KeyValuePair<string, object> item) => Remove(item.Key);

        public bool TryGetValue(string key, out object value)
        {
            if (inner.TryGetValue(key, out value))
                return true;
            foreach (var d in merged.Reverse())
            {
                if (d != null && d.TryGetValue(key, out value))
                    return true;
            }
            value = null;
            return false;
        }

        public void Clear()
        {
            inner.Clear();
            RaiseChanged();
        }

        public bool Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)inner).Contains(item);

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)inner).CopyTo(array, arrayIndex);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => inner.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
