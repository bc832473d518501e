/*
 * Pairs a key and value with an attached object, and exposes the key followed by the value as its
 * TextSearched text.
 */
using Shared.Core.Interface;

namespace Shared.Business.ZDeveloper
{
    public class ZRealDataDetailItem : ITextSearched
    {
        public string Item1 { get; set; }
        public string Item2 { get; set; }
        public object Item3 { get; set; }

        public ZRealDataDetailItem(string key, string value, object o)
        {
            Item3 = o;
            Item1 = key;
            Item2 = value;
        }

        /// <summary>
        /// Joined with no separator, so key "ab" with value "c" and key "a" with value "bc" both
        /// give "abc".
        /// </summary>
        public string TextSearched => Item1 + Item2;
    }
}
