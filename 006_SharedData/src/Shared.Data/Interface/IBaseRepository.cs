/*
 * Generic repository contract over Realm objects that also implement IRealmEntity: add, update,
 * delete, existence checks and queries, with the entity type chosen per call. A single row is
 * addressed either by a long id or by a LINQ expression predicate. Find returns a sequence, while
 * Get returns one entity.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Realms;

namespace Shared.Data.Interface
{
    public interface IBaseRepository
    {
        TEntity Add<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity;

        void AddRange<TEntity>(IEnumerable<TEntity> entities) where TEntity : RealmObject, IRealmEntity;

        void AddRangeAsync<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : RealmObject, IRealmEntity;

        TEntity Update<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity;

        void Delete<TEntity>(long id) where TEntity : RealmObject, IRealmEntity;

        void Delete<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;

        bool Any<TEntity>() where TEntity : RealmObject, IRealmEntity;

        bool Any<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;

        IEnumerable<TEntity> All<TEntity>() where TEntity : RealmObject, IRealmEntity;

        TEntity Get<TEntity>(long id) where TEntity : RealmObject, IRealmEntity;

        TEntity Get<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;

        /// <summary>
        /// Returns int, matching IRealmEntity.Id, while the id parameters of Get and Delete are
        /// long.
        /// </summary>
        int GetLastId<TEntity>() where TEntity : RealmObject, IRealmEntity;

        IEnumerable<TEntity> Find<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject,
            IRealmEntity;
    }
}
