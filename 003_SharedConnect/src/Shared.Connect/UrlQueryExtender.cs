/*
 * Turns any object into a URL query string. The object is serialized with Json.NET, parsed back as
 * a JObject, and each top-level property whose value is not null becomes an escaped name=value
 * pair. The pairs are joined with '&'.
 */
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Shared.Connect
{
    public static class UrlQueryExtender
    {
        /// <summary>
        /// The JSON properties of an object as a URL query: name=value&amp;... (escaped, nulls left out).
        /// </summary>
        public static string ConvertJsonToUrlQuery(this object value)
        {
            // A null object gives an empty query, not an exception.
            if (value == null)
            {
                return string.Empty;
            }

            // DateParseHandling.None keeps the date strings the serializer wrote as text, so they
            // are not parsed back and re-formatted.
            var json = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(value),
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            // Nested objects and arrays go in as compact JSON, e.g. ids [1,2] gives
            // ids=%5B1%2C2%5D. Scalars use the invariant culture, so 1.5 stays 1.5.
            return string.Join("&", json.Properties()
                .Where(p => p.Value.Type != JTokenType.Null)
                .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(
                    p.Value.Type == JTokenType.Object || p.Value.Type == JTokenType.Array
                        ? p.Value.ToString(Formatting.None)
                        : ((JValue)p.Value).ToString(CultureInfo.InvariantCulture))));
        }
    }
}
