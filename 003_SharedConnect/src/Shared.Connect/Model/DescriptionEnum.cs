/*
 * Pairs enum values or arbitrary keys with display text for lists and selection. The non-generic
 * DescriptionEnum stores an enum's integer value and description, and carries IsSelected for
 * template-selected lists. Its static ToList overloads enumerate every value of an enum type. The
 * generic DescriptionEnum<TKey, TValue> holds a typed key and value with a chainable Set, and
 * DescriptionEnum<TKey> fixes the value to string.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Extender;
using Shared.Core.Template;

namespace Shared.Connect.Model
{
    public class DescriptionEnum : IDataTemplateSelector
    {
        [JsonProperty("Key")]
        public int Key { get; set; }
        [JsonProperty("Desc")]
        public string Description { get; set; }
        [JsonProperty("Color")]
        public string Color { get; set; }
        public DescriptionEnum(){}
        public DescriptionEnum(System.Enum e)
        {
            // Convert.ToInt32 on the boxed enum gives its underlying number; a member declared as
            // 3 gets Key 3.
            Key = System.Convert.ToInt32(e);
            Description = e.GetDescription();
        }

        public static List<DescriptionEnum> ToList<T>() where T : System.Enum
        {
            return System.Enum.GetValues(typeof(T)).Cast<T>().Select(v => new DescriptionEnum(v)).ToList();
        }
        /// <summary>
        /// A call with no argument binds to the parameterless overload above, not this one. When a
        /// func is given, it replaces GetDescription as the text for each value.
        /// </summary>
        public static List<DescriptionEnum<T>> ToList<T>(System.Func<T, string> func = null) where T : System.Enum
        {
            return System.Enum.GetValues(typeof(T)).Cast<T>()
                .Select(v => new DescriptionEnum<T>()
                {
                    Key = v,
                    Description = func == null ? v.GetDescription() : func.Invoke(v)
                }
                ).ToList();
        }
        public bool IsSelected { get; set; }
    }

    public class DescriptionEnum<TKey> : DescriptionEnum<TKey, string>
    {
        /// <summary>
        /// new hides the base Set so callers holding a DescriptionEnum&lt;TKey&gt; get that type
        /// back for chaining.
        /// </summary>
        public new DescriptionEnum<TKey> Set(TKey key, string description)
        {
            Key = key;
            Description = description;
            return this;
        }
    }

    public class DescriptionEnum<TKey, TValue>
    {
        [JsonProperty("Key")]
        public TKey Key { get; set; }
        [JsonProperty("Desc")]
        public TValue Description { get; set; }
        public virtual DescriptionEnum<TKey, TValue> Set(TKey key, TValue description)
        {
            Key = key;
            Description = description;
            return this;
        }
    }

    public class DescriptionEnumV3<T>
    {
        [JsonProperty("Key")]
        public T Key { get; set; }
        [JsonProperty("Desc")]
        public string Description { get; set; }

        public int OrderBy { get; set; }
    }
}
