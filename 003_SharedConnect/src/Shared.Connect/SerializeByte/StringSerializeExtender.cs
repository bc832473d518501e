using System;
using System.Text;
using Newtonsoft.Json;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Text form of HTTP params and answers: JSON, or for IsCrypt the Base64 of its UTF-8 bytes.
    /// </summary>
    public static class StringSerializeExtender
    {
        public static string SerializeToStringNotEncoding(this object value) => JsonConvert.SerializeObject(value);

        public static string SerializeToString(this object value) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes(SerializeToStringNotEncoding(value)));

        public static T DeserializeNotEncoding<T>(this string json) =>
            string.IsNullOrWhiteSpace(json) ? default : JsonConvert.DeserializeObject<T>(json);

        public static T Deserialize<T>(this string value) =>
            string.IsNullOrWhiteSpace(value) ? default : DeserializeNotEncoding<T>(Encoding.UTF8.GetString(Convert.FromBase64String(value)));
    }
}
