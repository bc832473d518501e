// Stand-in for Realm: the attributes that entity classes and woven code carry.
using System;

namespace Realms
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;

        public PreserveAttribute()
        {
        }

        /// <summary>
        /// The conditional flag is dropped here; Realm's attribute keeps it in a Conditional field.
        /// </summary>
        public PreserveAttribute(bool allMembers, bool conditional)
        {
            AllMembers = allMembers;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WovenAttribute : Attribute
    {
        public WovenAttribute(Type helperType)
        {
            HelperType = helperType;
        }

        public Type HelperType { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class WovenPropertyAttribute : Attribute
    {
    }
}
