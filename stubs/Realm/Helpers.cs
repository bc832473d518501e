// Stand-in for Realm: argument checks shared by the store.
using System;

namespace Realms.Helpers
{
    public static class Argument
    {
        public static T NotNull<T>(T value, string paramName) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }

            return value;
        }
    }
}
