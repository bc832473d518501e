// Stand-in for Realm: the schema registry that a module initializer fills.
using System;
using System.Collections.Generic;

namespace Realms.Schema
{
    public static class RealmSchema
    {
        private static readonly HashSet<Type> _defaultTypes = new HashSet<Type>();

        internal static IReadOnlyCollection<Type> DefaultTypes
        {
            get
            {
                lock (_defaultTypes)
                {
                    return new List<Type>(_defaultTypes);
                }
            }
        }

        public static void AddDefaultTypes(IEnumerable<Type> types)
        {
            Helpers.Argument.NotNull(types, nameof(types));
            lock (_defaultTypes)
            {
                foreach (var type in types)
                {
                    _defaultTypes.Add(type);
                }
            }
        }
    }
}
