// Stand-in for Realm: the exceptions the store throws.
using System;

namespace Realms.Exceptions
{
    public class RealmException : Exception
    {
        public RealmException(string message) : base(message)
        {
        }
    }

    public class RealmDuplicatePrimaryKeyValueException : RealmException
    {
        public RealmDuplicatePrimaryKeyValueException(string message) : base(message)
        {
        }
    }

    public class RealmInvalidTransactionException : RealmException
    {
        public RealmInvalidTransactionException(string message) : base(message)
        {
        }
    }

    public class RealmInvalidObjectException : RealmException
    {
        public RealmInvalidObjectException(string message) : base(message)
        {
        }
    }

    public class RealmInUseException : RealmException
    {
        public RealmInUseException(string message) : base(message)
        {
        }
    }
}
