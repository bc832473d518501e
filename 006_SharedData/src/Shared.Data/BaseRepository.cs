/*
 * A generic Realm persistence layer: one shared BaseRepository holds a Realm instance from an
 * IRealmConnection, reopens it when it is closed, and runs each write in a Realm write transaction
 * under one shared lock. Inserts set Id to the current largest Id plus one and stamp CreateDate
 * and UpdateDate. Updates upsert by Id, and deletes work by key, object, query, predicate or type.
 * Model-based overloads call a factory to build the entity inside the transaction, then copy the
 * Id and dates back to the model. Most operations catch exceptions and return null or false, and
 * reads hand back live Realm query results.
 */
using Realms;
using Shared.Data.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace Shared.Data
{
    /// <summary>
    /// Only the static Instance property can build this class, because the constructor is private,
    /// so all callers share one connection and one lock.
    /// </summary>
    public class BaseRepository
    {
        /// <summary>
        /// Source of Realm instances; it is used again whenever the cached connection is missing or
        /// closed.
        /// </summary>
        private readonly IRealmConnection _realmConnection;
        /// <summary>
        /// The cached Realm used by all members except AddRangeAsync, and read only through the
        /// Connection property.
        /// </summary>
        private Realm _connection;

        /// <summary>
        /// Created lazily on the first Instance access, together with a new RealmConnection.
        /// </summary>
        private static BaseRepository _instance;

        public static BaseRepository Instance => _instance ?? (_instance = new BaseRepository(new RealmConnection()));

        /// <summary>
        /// Reopens by asking _realmConnection again when the cached Realm is null or has been
        /// closed, so callers never use a closed instance held in _connection.
        /// </summary>
        private Realm Connection
        {
            get
            {
                if (_connection?.IsClosed ?? true)
                    _connection = _realmConnection.Connection;

                return _connection;
            }
        }

        /// <summary>
        /// Serializes every operation on the shared Realm. C# lock is reentrant, so GetLastId can
        /// take it again while a write method already holds it on the same thread.
        /// </summary>
        private readonly object _lock = new object();

        private BaseRepository(IRealmConnection realmConnection)
        {
            _realmConnection = realmConnection;
            // Opens the Realm eagerly so the first operation does not pay the open cost.
            _connection = _realmConnection.Connection;
        }

        #region Add

        /// <summary>
        /// Thêm mới entity, ID tăng tự động. Nên tạo mới entity rồi set các field xong Add
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TEntity Add<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    // The Id is computed inside the write transaction and lock, so no other write
                    // through this repository can claim the same Id between reading the maximum
                    // and adding. Example: stored Ids 3, 7 and 5 give the new entity Id 8.
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        entity.Id = GetLastId<TEntity>() + 1;
                        entity.CreateDate = DateTimeOffset.Now;
                        entity.UpdateDate = DateTimeOffset.Now;
                        var result = Connection.Add(entity);
                        realmTransaction.Commit();

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(AddRange), ex);
                return null;
            }
        }

        /// <summary>
        /// The factory runs inside the transaction, so it may read or create Realm objects. After
        /// commit the model receives the new Id and CreateDate, and its UpdateDate is set equal to
        /// CreateDate. A null model returns null before any lock is taken, and a failure returns
        /// null with the model unchanged.
        /// </summary>
        public TEntity Add<TModel, TEntity>(TModel model, Func<TEntity> func) where TModel : IRealmEntity
            where TEntity : RealmObject, IRealmEntity
        {
            if (model == null)
                return null;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        var entity = func.Invoke();

                        entity.Id = GetLastId<TEntity>() + 1;
                        entity.CreateDate = DateTimeOffset.Now;
                        entity.UpdateDate = entity.CreateDate;
                        var result = Connection.Add(entity);
                        realmTransaction.Commit();

                        model.Id = entity.Id;
                        model.CreateDate = entity.CreateDate;
                        model.UpdateDate = entity.CreateDate;

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(AddRange), ex);
                return null;
            }
        }

        /// <summary>
        /// Nên tạo mới entity rồi set các field xong Add
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TEntity AddNotAutoIncrease<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        entity.CreateDate = DateTimeOffset.Now;
                        entity.UpdateDate = DateTimeOffset.Now;
                        var result = Connection.Add(entity);
                        // The caller's Id is kept as the primary key. Realm's Add without update
                        // rejects an Id that already exists; the exception is caught and null is
                        // returned.
                        result.Id = entity.Id;
                        realmTransaction.Commit();

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Add), ex);
                return null;
            }
        }

        /// <summary>
        /// All entities go into one transaction, so either every one is committed or, on an
        /// exception, none are and false is returned. Each GetLastId call sees the objects added
        /// earlier in the same write transaction. Example: with maximum Id 4, three entities get 5,
        /// 6 and 7. An empty sequence commits nothing and returns true.
        /// </summary>
        public bool AddRange<TEntity>(IEnumerable<TEntity> entities) where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        foreach (var entity in entities)
                        {
                            entity.Id = GetLastId<TEntity>() + 1;
                            entity.CreateDate = DateTimeOffset.Now;
                            entity.UpdateDate = DateTimeOffset.Now;
                            Connection.Add(entity);
                        }

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(AddRange), ex);
                return false;
            }
        }

        /// <summary>
        /// Same numbering as AddRange, but each entity comes from func(model), and only the new Id
        /// is written back to its model; the model's dates are left unchanged. A null sequence
        /// returns false without opening a transaction.
        /// </summary>
        public bool AddRange<TModel, TEntity>(IEnumerable<TModel> models, Func<TModel, TEntity> func)
            where TModel : IRealmEntity where TEntity : RealmObject, IRealmEntity
        {
            if (models == null)
                return false;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        foreach (var model in models)
                        {
                            var entity = func.Invoke(model);
                            entity.Id = GetLastId<TEntity>() + 1;
                            entity.CreateDate = DateTimeOffset.Now;
                            entity.UpdateDate = entity.CreateDate;
                            Connection.Add(entity);

                            model.Id = entity.Id;
                        }

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(AddRange), ex);
                return false;
            }
        }

        /// <summary>
        /// Returns at once and does the insert on a new thread, so the caller gets no result.
        /// Errors are only passed to Log. The thread opens its own Realm through a new
        /// RealmConnection because Realm instances are bound to the thread that opened them. It
        /// still takes _lock, so it waits for other writes through this repository.
        /// </summary>
        public void AddRangeAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : RealmObject, IRealmEntity
        {
            var thread = new Thread(() =>
            {
                try
                {
                    lock (_lock)
                    {
                        using (var realm = new RealmConnection().Connection)
                        using (var realmTransaction = realm.BeginWrite())
                        {
                            // The maximum Id is read once and then pre-incremented for each
                            // entity; DefaultIfEmpty(0) starts an empty table at 1. Example:
                            // maximum 10 and three entities give 11, 12 and 13. Dates are not
                            // stamped here.
                            var lastId = realm.All<TEntity>().ToList().Select(x => x.Id).DefaultIfEmpty(0).Max();
                            foreach (var entity in entities)
                            {
                                entity.Id = ++lastId;
                                realm.Add(entity);
                            }
                            realmTransaction.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log(nameof(AddRangeAsync), ex);
                }
            });
            thread.Start();
        }
        #endregion

        #region UpdateOrInsert

        /// <summary>
        /// Tương tự Update (Không nên xài)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TEntity UpdateOrInsert<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity
        {
            // A non-positive Id means the entity has not been stored yet, so it goes through Add
            // and gets a new Id. Any other Id is upserted by Update.
            if (entity.Id <= 0)
                return Add(entity);

            return Update(entity);
        }

        /// <summary>
        /// Tương tự Update (Không nên xài)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TEntity UpdateOrInsert<TModel, TEntity>(TModel model, Func<TEntity> func)
            where TModel : IRealmEntity where TEntity : RealmObject, IRealmEntity
        {
            if (model == null)
                return null;
            // Routes on the model's Id the same way. The same factory is passed to either Add or
            // Update, so it must build a suitable entity for both cases.
            if (model.Id <= 0)
                return Add(model, func);

            return Update(model, func);
        }
        #endregion

        #region Update

        /// <summary>
        /// Nên tạo mới entity rồi set các field xong Update bằng Id của Entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TEntity Update<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity
        {
            // Non-positive Ids are refused, because the upsert below would otherwise store a row
            // under that key.
            if (entity.Id <= 0)
            {
                Log("Update khi có entity.Id <= 0");
                return null;
            }

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        entity.UpdateDate = DateTimeOffset.Now;
                        // Add with update set to true upserts by primary key: an object with the
                        // same Id is overwritten, otherwise a new one is inserted. CreateDate is
                        // not stamped, so whatever the caller left on the entity is what gets
                        // written.
                        var result = Connection.Add(entity, true);
                        realmTransaction.Commit();

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Update), ex);
                return null;
            }
        }

        /// <summary>
        /// Like the single-entity Update, but the entity comes from the factory inside the
        /// transaction. Afterwards the model gets the entity's Id and new UpdateDate, while its
        /// CreateDate is untouched.
        /// </summary>
        public TEntity Update<TModel, TEntity>(TModel model, Func<TEntity> func)
            where TModel : IRealmEntity where TEntity : RealmObject, IRealmEntity
        {
            if (model == null)
                return null;
            if (model.Id <= 0)
            {
                Log("Update khi có entity.Id <= 0");
                return null;
            }

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        var entity = func.Invoke();

                        entity.UpdateDate = DateTimeOffset.Now;
                        var result = Connection.Add(entity, true);
                        realmTransaction.Commit();

                        model.Id = entity.Id;
                        model.UpdateDate = entity.UpdateDate;

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Update), ex);
                return null;
            }
        }

        /// <summary>
        /// Nếu Entity nào set đúng CreateDate thì lấy, không thì lấy Model
        /// </summary>
        /// <param name="models"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public bool Update<TModel, TEntity>(IEnumerable<TModel> models, Func<TModel, TEntity> func)
            where TModel : class, IRealmEntity where TEntity : RealmObject, IRealmEntity
        {
            // The whole batch commits in one transaction. Null models and models with non-positive
            // Ids are skipped silently, so the result is true even when nothing was written. A
            // null sequence returns false.
            if (models == null)
                return false;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        foreach (var model in models)
                        {
                            if (model == null || model.Id <= 0)
                                continue;

                            var entity = func.Invoke(model);

                            entity.UpdateDate = DateTimeOffset.Now;

                            /*
                             * Nếu Entity nào set đúng CreateDate thì lấy, không thì lấy Model
                             */
                            entity.CreateDate = entity.CreateDate ?? model.CreateDate;

                            // The resolved dates are copied to the model before the upsert. If the
                            // upsert throws, the transaction is rolled back but the models already
                            // processed keep their new dates.
                            model.CreateDate = entity.CreateDate;
                            model.UpdateDate = entity.UpdateDate;

                            Connection.Add(entity, true);
                        }

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Update), ex);
                return false;
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Looks up the object by primary key. A missing Id is not an error: the empty transaction
        /// commits and the result is true.
        /// </summary>
        public bool Delete<TEntity>(int id) where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        var entity = Connection.Find<TEntity>(id);
                        if (entity != null)
                            Connection.Remove(entity);

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Delete), ex);
                return false;
            }
        }

        /// <summary>
        /// The entity must already be managed by this Realm, because Remove cannot delete an
        /// unmanaged object. A failure is caught and returns false.
        /// </summary>
        public bool Delete<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity
        {
            if (entity == null)
                return false;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        Connection.Remove(entity);
                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Delete), ex);
                return false;
            }
        }

        /// <summary>
        /// Removes every object the query yields, in one transaction. The query should come from
        /// this repository's Realm instance.
        /// </summary>
        public bool Delete<TEntity>(IQueryable<TEntity> entity) where TEntity : RealmObject, IRealmEntity
        {
            if (entity == null)
                return false;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        Connection.RemoveRange(entity);

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Delete), ex);
                return false;
            }
        }

        /// <summary>
        /// Only the first object matching the predicate is removed, not every match. No match still
        /// returns true.
        /// </summary>
        public bool Delete<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        var entity = Connection.All<TEntity>()?.FirstOrDefault(predicate);
                        if (entity != null)
                            Connection.Remove(entity);

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Delete), ex);
                return false;
            }
        }

        /// <summary>
        /// Removes all objects of type TEntity and leaves other types in place.
        /// </summary>
        public bool DeleteAll<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        Connection.RemoveAll<TEntity>();
                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(DeleteAll), ex);
                return false;
            }
        }

        /// <summary>
        /// Same behaviour as Delete(TEntity); it needs a managed entity and returns false for null.
        /// </summary>
        public bool Remove<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity
        {
            if (entity == null)
                return false;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        Connection.Remove(entity);
                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(Delete), ex);
                return false;
            }
        }

        /// <summary>
        /// A null range counts as success and returns true. Otherwise each entity is removed in one
        /// transaction, so one failing Remove rolls back the whole batch and returns false.
        /// </summary>
        public bool RemoveRange<TEntity>(IEnumerable<TEntity> range) where TEntity : RealmObject, IRealmEntity
        {
            if (range == null)
                return true;

            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        foreach (var entity in range)
                            Connection.Remove(entity);

                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(DeleteAll), ex);
                return false;
            }
        }

        /// <summary>
        /// RemoveAll is called without a type argument, so it removes every object of every type in
        /// the Realm. TEntity only has to meet the constraint and does not limit the deletion.
        /// </summary>
        public bool ClearAll<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var realmTransaction = Connection.BeginWrite())
                    {
                        Connection.RemoveAll();
                        realmTransaction.Commit();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(ClearAll), ex);
                return false;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Unlike the write methods, these checks do not catch exceptions, so any Realm error
        /// reaches the caller.
        /// </summary>
        public bool Any<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                return Connection.All<TEntity>()?.Any() ?? false;
            }
        }

        /// <summary>
        /// The predicate is passed as an expression to the Realm query rather than run over objects
        /// in memory.
        /// </summary>
        public bool Any<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                return Connection.All<TEntity>()?.Any(predicate) ?? false;
            }
        }
        #endregion

        #region Get Set

        /// <summary>
        /// Lấy Id lớn nhất, vì sau xóa rồi thì MaxId sẽ mặc định là 1
        /// </summary>
        /// <returns></returns>
        public int GetLastId<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                // Loads every object of the type into a list and sorts it in memory to find the
                // largest Id. The cost grows with the table size, and each insert pays it.
                var entity = Connection.All<TEntity>()?.ToList();
                if (entity != null && entity.Count > 0)
                {
                    // Sorting by Id, rather than taking the last stored object, gives the true
                    // maximum even after deletions. An empty or null result gives 0, so the first
                    // insert gets Id 1.
                    var result = entity.OrderByDescending(x => x.Id).First();
                    return result.Id;
                }

                return 0;
            }
        }

        /// <summary>
        /// The lock is held only inside All. LastOrDefault then runs on the live results outside it
        /// and returns the element the query yields last, or null when there are none or All
        /// failed.
        /// </summary>
        public TEntity GetLastOrDefault<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            var lst = All<TEntity>();

            return lst?.LastOrDefault() ?? null;
        }

        /// <summary>
        /// retry values of zero or less become 1. The loop only repeats while Connection.All
        /// returns null; an exception returns null at once without further attempts. Example: retry
        /// 3 allows at most three calls. The lock covers only building the query; enumeration
        /// happens later in the caller.
        /// </summary>
        public IEnumerable<TEntity> All<TEntity>(int retry = 1) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                if (retry <= 0)
                    retry = 1;

                IEnumerable<TEntity> list = null;
                for (int i = 0; i < retry; i++)
                {
                    try
                    {
                        list = Connection.All<TEntity>();
                        if (list != null)
                            break;
                    }
                    catch (Exception ex)
                    {
                        Log("Get All", ex);
                        return null;
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Same retry rules as All, but it keeps the IQueryable type so callers can add further
        /// filters before Realm runs the query.
        /// </summary>
        public IQueryable<TEntity> AllQueryable<TEntity>(int retry = 1) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                if (retry <= 0)
                    retry = 1;

                IQueryable<TEntity> list = null;
                for (int i = 0; i < retry; i++)
                {
                    try
                    {
                        list = Connection.All<TEntity>();
                        if (list != null)
                            break;
                    }
                    catch (Exception ex)
                    {
                        Log(nameof(AllQueryable), ex);
                        return null;
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// The try covers only building the filtered query. Evaluation is deferred, so errors from
        /// running the predicate appear when the caller enumerates, outside this lock and handler.
        /// </summary>
        public IQueryable<TEntity> FindQueryable<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                try
                {
                    return Connection.All<TEntity>().Where(predicate);
                }
                catch (Exception ex)
                {
                    Log("Find All", ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Same as FindQueryable, but a null result from All passes through as null instead of
        /// throwing.
        /// </summary>
        public IEnumerable<TEntity> Find<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                try
                {
                    return Connection.All<TEntity>()?.Where(predicate);
                }
                catch (Exception ex)
                {
                    Log("Find All", ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// The query runs here, inside the lock and try. A missing match and a failure both return
        /// null.
        /// </summary>
        public TEntity FirstOrDefault<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                try
                {
                    return Connection.All<TEntity>().FirstOrDefault(predicate);
                }
                catch (Exception ex)
                {
                    Log(nameof(FirstOrDefault), ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// The filter is a plain delegate, not an expression, so it runs in memory over the results
        /// from All. A null filter matches the first object. With no match, or when All fails,
        /// default(TDest) is returned. Otherwise a new TDest is filled by ConvertFrom.
        /// </summary>
        public TDest FirstOrDefault<TSource, TDest>(Func<TSource, bool> expression = null)
            where TSource : RealmObject, IRealmEntity
            where TDest : IRealmMap<TSource>, new()
        {
            var source = All<TSource>()?.FirstOrDefault(expression ?? (x => true));
            if (source == null)
                return default(TDest);

            var result = new TDest();
            result.ConvertFrom(source);

            return result;
        }
        #endregion

        private void Log(string methodName, Exception e = null)
        {
        }
    }
}
