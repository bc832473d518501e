// Stand-in for Realm: a write transaction. Commit saves the realm file; Dispose without Commit rolls back.
using System;
using Realms.Exceptions;

namespace Realms
{
    public class Transaction : IDisposable
    {
        private RealmStore _store;

        internal Transaction(RealmStore store)
        {
            _store = store;
        }

        public void Commit()
        {
            Finish().Commit();
        }

        public void Rollback()
        {
            Finish().Rollback();
        }

        public void Dispose()
        {
            if (_store != null)
            {
                Rollback();
            }
        }

        private RealmStore Finish()
        {
            var store = _store ?? throw new RealmInvalidTransactionException("The transaction has already been committed or rolled back.");
            _store = null;
            return store;
        }
    }
}
