// Stand-in for Realm: an open realm, the entry point for queries and writes.
using System;
using System.Collections.Generic;
using System.Linq;
using Realms.Helpers;

namespace Realms
{
    public sealed class Realm : IDisposable
    {
        private RealmStore _store;

        private Realm(RealmConfiguration config)
        {
            _store = RealmStore.Open(config);
        }

        public bool IsClosed => _store == null;

        /// <summary>
        /// This instance is not bound to a thread and may be used from any thread, whereas a Realm
        /// instance throws when it is used on a thread other than the one that opened it.
        /// </summary>
        public static Realm GetInstance(RealmConfiguration config = null)
        {
            return new Realm(config ?? new RealmConfiguration());
        }

        public static void DeleteRealm(RealmConfiguration configuration)
        {
            RealmStore.Delete(Argument.NotNull(configuration, nameof(configuration)));
        }

        public IQueryable<T> All<T>() where T : RealmObject
        {
            var store = Store;
            return new RealmQueryProvider<T>(store.Snapshot<T>).Root;
        }

        public T Find<T>(long? primaryKey) where T : RealmObject
        {
            return Store.Find<T>(primaryKey);
        }

        public T Add<T>(T obj, bool update = false) where T : RealmObject
        {
            return Store.Add(Argument.NotNull(obj, nameof(obj)), update);
        }

        public void Remove(RealmObject obj)
        {
            Store.Remove(Argument.NotNull(obj, nameof(obj)));
        }

        public void RemoveRange<T>(IQueryable<T> range) where T : RealmObject
        {
            foreach (var obj in Argument.NotNull(range, nameof(range)).ToList())
            {
                Remove(obj);
            }
        }

        public void RemoveAll<T>() where T : RealmObject
        {
            Store.RemoveAll(typeof(T));
        }

        public void RemoveAll()
        {
            Store.RemoveAll(null);
        }

        public Transaction BeginWrite()
        {
            return Store.BeginWrite(this);
        }

        public void Dispose()
        {
            var store = _store;
            if (store == null)
            {
                return;
            }

            _store = null;
            store.Close();
        }

        private RealmStore Store => _store ?? throw new ObjectDisposedException(nameof(Realm), "Cannot access a closed Realm.");
    }
}
