// Stand-in for Realm: a value read from or written to a stored property.
using System;

namespace Realms
{
    public readonly struct RealmValue
    {
        private readonly object _value;

        private RealmValue(object value)
        {
            _value = value;
        }

        internal object AsAny() => _value;

        internal static RealmValue From(object value) => new RealmValue(value);

        public static implicit operator RealmValue(int value) => new RealmValue(value);

        public static implicit operator RealmValue(float value) => new RealmValue(value);

        public static implicit operator RealmValue(string value) => new RealmValue(value);

        public static implicit operator RealmValue(DateTimeOffset value) => new RealmValue(value);

        public static implicit operator RealmValue(DateTimeOffset? value) => new RealmValue(value);

        /// <summary>
        /// A null value reads as 0 here and any convertible value is accepted, whereas Realm's
        /// RealmValue throws InvalidCastException when cast to a type it does not hold.
        /// </summary>
        public static explicit operator int(RealmValue value) => Convert.ToInt32(value._value ?? 0);

        public static explicit operator float(RealmValue value) => Convert.ToSingle(value._value ?? 0f);

        public static explicit operator string(RealmValue value) => (string)value._value;

        public static explicit operator DateTimeOffset(RealmValue value) => value._value is DateTimeOffset d ? d : default;

        public static explicit operator DateTimeOffset?(RealmValue value) => (DateTimeOffset?)value._value;

        public override string ToString() => _value?.ToString() ?? "<null>";
    }
}
