/*
 * Casts, list conversion and Newtonsoft.Json helpers that answer default or null rather than
 * throwing on mismatched or empty input, plus a reflection-based constructor call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Shared.Core.Extender
{
    public static class ObjectExtender
    {
        public static T CastObject<T>(this object value)
        {
            // The is test does not convert values, so a boxed int cast to long gives 0.
            return value is T t ? t : default;
        }

        public static List<object> CastToList(object value)
        {
            // A string is IEnumerable, so "ab" becomes a list of the characters 'a' and 'b'.
            return value is IEnumerable enumerable ? enumerable.Cast<object>().ToList() : new List<object>();
        }

        public static string ToJsonString<T>(this T value)
        {
            return value == null ? null : JsonConvert.SerializeObject(value);
        }

        public static T DeserializeJson<T>(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default;
            }

            try
            {
                // Only JsonException is caught; any other exception reaches the caller.
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default;
            }
        }
    }

    public static class TypeExtender
    {
        public static object CreateInstance(Type type)
        {
            // Needs a public parameterless constructor; Activator throws otherwise.
            return Activator.CreateInstance(type);
        }
    }
}
