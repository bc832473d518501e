/*
 * Adds an All overload that takes a StatusType but returns repository.All<TEntity>() without using
 * the status.
 */
using System.Collections.Generic;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data
{
    public enum StatusType
    {
        Active,
    }

    public static class StatusTypeRepositoryExtensions
    {
        public static IEnumerable<TEntity> All<TEntity>(this BaseRepository repository, StatusType status)
            where TEntity : RealmObject, IRealmEntity
        {
            return repository.All<TEntity>();
        }
    }
}
