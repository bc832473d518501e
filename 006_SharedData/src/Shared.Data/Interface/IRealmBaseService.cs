/*
 * Per-entity service contract: the entity and view-model types are fixed on the interface, so
 * callers pass and receive view models, yet filters are still expressions over the Realm entity.
 * Its members mirror IBaseRepository one for one, except that GetLastId here returns long.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Realms;

namespace Shared.Data.Interface
{
    public interface IRealmBaseService<TEntity, TViewModel>
        where TEntity : RealmObject, IRealmEntity

        where TViewModel : class
    {
        TViewModel Add(TViewModel viewModel);

        void AddRange(IEnumerable<TViewModel> viewModels);

        void AddRangeAsync(IEnumerable<TViewModel> viewModels);

        TViewModel Update(TViewModel viewModel);

        void Delete(long id);

        void Delete(Expression<Func<TEntity, bool>> predicate);

        bool Any();

        bool Any(Expression<Func<TEntity, bool>> predicate);

        TViewModel Get(long id);

        TViewModel Get(Expression<Func<TEntity, bool>> predicate);

        long GetLastId();

        IEnumerable<TViewModel> All();

        IEnumerable<TViewModel> Find(Expression<Func<TEntity, bool>> predicate);
    }
}
