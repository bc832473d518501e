/*
 * Provides a static key-value store for app resources, backed by the running Xamarin.Forms
 * application's resource dictionary when one exists and otherwise by a private fallback
 * dictionary. Readers cast stored values to the requested type and return the caller's default
 * when the key is missing or the cast throws. Platform-specific values are stored as AnyPlatform
 * wrappers and resolved against Device.RuntimePlatform when read.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Log;
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public partial class ResValue
    {
        private static IDictionary<string, object> _dictionary;

        protected static IDictionary<string, object> Dictionary
        {
            get
            {
                // This is checked on every access, so once Application.Current has resources they
                // replace the fallback, and values put there through Init or Add are no longer
                // visible.
                if (Application.Current?.Resources == null)
                {
                    _dictionary = _dictionary ?? new Dictionary<string, object>();
                }
                else
                {
                    _dictionary = Application.Current.Resources;
                }
                return _dictionary;
            }
            set { _dictionary = value; }
        }

        public static void Init(IDictionary<string, object> dictionary)
        {
            Dictionary = dictionary;
        }

        public static T Get<T>(string keyName, T def)
        {
            if (Dictionary.TryGetValue(keyName, out var retVal))
            {
                try
                {
                    // This is an unboxing cast, so an int stored under the key and read as long
                    // throws, which lands in the catch and yields def.
                    return (T) retVal;
                }
                catch (Exception e)
                {
                    Logger.Debug(string.Format("Get KeyName = {0} retVal = {1} e = {2}", keyName, retVal, e));
                }
            }
            return def;
        }

        public static bool GetBoolean(string keyName, bool def = false)
        {
            return Get(keyName, def);
        }

        public static T GetByPlatform<T>(string keyName, T iOs, T android)
        {
            if (Dictionary.TryGetValue(keyName, out var retVal))
            {
                try
                {
                    // A wrapper built for a different T fails this check and then the direct cast,
                    // so the iOs/android arguments are returned.
                    if (retVal is AnyPlatform<T>)
                        return GetDefaultByPlatform(((AnyPlatform<T>) retVal).iOS, ((AnyPlatform<T>) retVal).Android);
                    return (T) retVal;
                }
                catch (Exception e)
                {
                    Logger.Debug(string.Format("Get KeyName = {0} retVal = {1} e = {2}", keyName, retVal, e));
                }
            }
            if (Device.RuntimePlatform == "iOS") return iOs;
            return android;
        }

        public static T GetDefaultByPlatform<T>(T iOs, T android)
        {
            if (Device.RuntimePlatform == "iOS") return iOs;
            return android;
        }

        public static void Add(string keyName, object value)
        {
            Dictionary[keyName] = value;
        }

        public static void Remove(string keyName)
        {
            Dictionary.Remove(keyName);
        }

        /// <summary>
        /// Takes android before iOs, the reverse of GetByPlatform's parameter order.
        /// </summary>
        public static void AddByPlatform<T>(string keyName, T android, T iOs)
        {
            Add(keyName, new AnyPlatform<T> { Android = android, iOS = iOs });
        }
    }

    public class AnyPlatform<T>
    {
        public T Android { get; set; }
        public T iOS { get; set; }
    }
}
