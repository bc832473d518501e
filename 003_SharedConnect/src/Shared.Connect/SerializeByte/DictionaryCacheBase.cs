/*
 * A per-key cache fills itself from a provider type. TypePropertyIndex is one such provider: it
 * lists a type's [PropertyIndex] properties in index order, so through the cache that reflection
 * runs once per type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Shared.Connect.SerializeByte
{
    public interface IDictionaryCacheProvider<in TKey, out TValue>
    {
        TValue Create(TKey key);
    }

    /// <summary>
    /// Values computed once per key by TProvider and kept.
    /// </summary>
    public class DictionaryCacheBase<TKey, TValue, TProvider>
        where TProvider : IDictionaryCacheProvider<TKey, TValue>, new()
    {
        /// <summary>
        /// One instance exists per combination of type arguments.
        /// </summary>
        public static DictionaryCacheBase<TKey, TValue, TProvider> Inst { get; } = new DictionaryCacheBase<TKey, TValue, TProvider>();

        private readonly ConcurrentDictionary<TKey, TValue> _values = new ConcurrentDictionary<TKey, TValue>();
        private readonly TProvider _provider = new TProvider();

        /// <summary>
        /// Under concurrent calls, GetOrAdd may run Create more than once for one key, but only one
        /// result is stored and returned to every caller.
        /// </summary>
        public TValue this[TKey key] => _values.GetOrAdd(key, k => _provider.Create(k));
    }

    /// <summary>
    /// The properties of a type that carry [PropertyIndex], ordered by index.
    /// </summary>
    public class TypePropertyIndex : IDictionaryCacheProvider<Type, List<Tuple<PropertyInfo, PropertyIndexAttribute>>>
    {
        public List<Tuple<PropertyInfo, PropertyIndexAttribute>> Create(Type type)
        {
            // Keeps public instance properties that can be read and written and are not indexers;
            // OrderBy is stable, so equal indexes keep reflection's order, which .NET does not
            // guarantee.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => Tuple.Create(p, p.GetCustomAttribute<PropertyIndexAttribute>(true)))
                .Where(t => t.Item2 != null && t.Item1.CanRead && t.Item1.CanWrite && t.Item1.GetIndexParameters().Length == 0)
                .OrderBy(t => t.Item2.Index)
                .ToList();
        }
    }
}
