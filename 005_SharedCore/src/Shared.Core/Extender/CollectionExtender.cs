/*
 * Null-tolerant helpers for collections and dictionaries: an emptiness check, a lookup that
 * answers default, writes through the indexer, ObservableCollection conversion, iteration and
 * joining. Five of the seven treat a null source as empty; Set and Put index a null dictionary and
 * fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Shared.Core.Extender
{
    public static class CollectionExtender
    {
        public static bool Empty(this IEnumerable source)
        {
            if (source == null)
            {
                return true;
            }

            // Collections answer from Count; any other sequence pulls just its first element.
            if (source is ICollection collection)
            {
                return collection.Count == 0;
            }

            var enumerator = source.GetEnumerator();
            return !enumerator.MoveNext();
        }

        public static TValue TryGet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            // A missing key, a null key or a null dictionary all give default, so in a
            // Dictionary<string,int> a missing key reads as 0, the same as a stored 0.
            return dictionary != null && key != null && dictionary.TryGetValue(key, out var value) ? value : default;
        }

        public static void Set<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // Adds a missing key or overwrites an existing one; Put does exactly the same.
            dictionary[key] = value;
        }

        public static void Put<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return source == null ? new ObservableCollection<T>() : new ObservableCollection<T>(source);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source == null)
            {
                return;
            }

            // Iterates a ToList copy, so the action may change the source collection without
            // breaking the loop.
            foreach (var item in source.ToList())
            {
                action(item);
            }
        }

        public static string JoinString<T>(this IEnumerable<T> source, Func<T, object> selector, string separator)
        {
            // Null gives an empty string; null selector results join as empty text.
            return source == null ? string.Empty : string.Join(separator, source.Select(selector));
        }
    }
}
