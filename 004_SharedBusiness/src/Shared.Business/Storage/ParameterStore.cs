/*
 * A static key-value map, shared by the whole process, that hands objects from one part of the app
 * to another under ParameterStoreKey names. Set stores or overwrites a value. Get returns it only
 * when the stored object is of the requested type, and can remove it on the way out. GetAndRemove
 * makes this a one-shot hand-off. The map is a plain Dictionary with no locking.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage.Constant;
using Shared.Core.Log;

namespace Shared.Business.Storage
{
    public static class ParameterStore
    {
        private static readonly Dictionary<string, object> Map = new Dictionary<string, object>();

        public static Dictionary<string, object> GetDictStore()
        {
            return Map;
        }
        
        /// <summary>
        /// Null values and the None key are ignored, so Set cannot clear an entry; use Remove for
        /// that.
        /// </summary>
        public static void Set<T>(ParameterStoreKey key, T t)
        {
            if (t == null || key == ParameterStoreKey.None)
            {
                return;
            }

            var genKey = GenKey<T>(key);
            Logger.Debug("ParameterStore Set GenKey Key=>>>>", genKey);
            if (Map.ContainsKey(genKey))
            {
                Map[genKey] = t;
            }
            else
            {
                Map.Add(genKey, t);
            }
        }

        /// <summary>
        /// The key is just the enum name, and T plays no part. So Set&lt;string&gt;(K) and
        /// Set&lt;int&gt;(K) share one slot, and the last write wins.
        /// </summary>
        private static string GenKey<T>(ParameterStoreKey key)
        {
            return $"{key}";
        }

        public static T Get<T>(ParameterStoreKey key, bool enableRemove = false)
        {
            if (key == ParameterStoreKey.None)
            {
                return default;
            }

            try
            {
                var genKey = GenKey<T>(key);

                if (!Map.ContainsKey(genKey))
                {
                    Logger.Debug($"ParameterStore Get không có dữ liệu key = {key}=>>>>");
                    return default;
                }

                var o = Map[genKey];
                // On a type mismatch, default is returned and the entry is kept, even when
                // enableRemove is true.
                if (!(o is T))
                {
                    Logger.Debug($"ParameterStore Get sai loại dữ liệu key = {key}=>>>>", o.GetType().Name);
                    return default;
                }

                if (enableRemove)
                {
                    Map.Remove(genKey);
                }

                Logger.Debug("ParameterStore Get GenKey Key=>>>>", genKey);
                return (T) o;
            }
            catch (Exception)
            {
                return default;
            }
        }

        public static T GetAndRemove<T>(ParameterStoreKey key)
        {
            return Get<T>(key, true);
        }

        public static void Remove<T>(ParameterStoreKey key)
        {
            try
            {
                var genKey = GenKey<T>(key);
                Logger.Debug("ParameterStore Remove GenKey Key=>>>>", genKey);
                Map.Remove(genKey);
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
