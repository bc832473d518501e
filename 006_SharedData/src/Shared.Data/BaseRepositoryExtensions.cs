using System.Collections.Generic;
using System.Linq;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data
{
    public static class BaseRepositoryExtensions
    {
        /// <summary>
        /// All entities ordered by Id (the insertion order, since Add increases the Id).
        /// </summary>
        public static IEnumerable<TEntity> All<TEntity>(this BaseRepository repository, SortOrder order)
            where TEntity : RealmObject, IRealmEntity
        {
            var list = repository.All<TEntity>();
            if (list == null)
            {
                return null;
            }

            return order == SortOrder.Descending
                ? list.OrderByDescending(entity => entity.Id).ToList()
                : list.OrderBy(entity => entity.Id).ToList();
        }
    }
}
