/*
 * Gives static access to stored utility services through BaseRepository.Instance. It reads every
 * record or only those for one booking, inserts a list, and clears them all. Two private mappers
 * copy the same fields between the UtilitiesService model and the UtilitiesServiceRealm storage
 * type, so a field must appear in both mappers to survive a save and reload.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class UtilitiesServiceDao
    {
        /// <summary>
        /// Converts every stored record with DataToModel and collects the results into a new list.
        /// </summary>
        public static List<UtilitiesService> All()
        {
            return BaseRepository.Instance.All<UtilitiesServiceRealm>()
                .Select(DataToModel).ToList();
        }

        /// <summary>
        /// Matches BookIdRealm by exact equality. If the repository returns null, the result is
        /// null rather than an empty list.
        /// </summary>
        public static List<UtilitiesService> GetByBookId(int bookId)
        {
            var realms = BaseRepository.Instance.All<UtilitiesServiceRealm>();
            return realms?.Where(realm => realm.BookIdRealm == bookId).Select(DataToModel).ToList();
        }

        /// <summary>
        /// Returns whatever AddRange reports, converting each model with ModelToData on the way in.
        /// </summary>
        public static bool InsertList(List<UtilitiesService> list)
        {
            return BaseRepository.Instance.AddRange(list, ModelToData);
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<UtilitiesServiceRealm>();
        }

        /// <summary>
        /// Copies the listed fields one to one. Only the properties named here are stored.
        /// </summary>
        private static UtilitiesServiceRealm ModelToData(UtilitiesService model)
        {
            return new UtilitiesServiceRealm
            {
                Id = model.Id,
                ServerId = model.ServerId,
                Name = model.Name,
                Price = model.Price,
                TotalPrice = model.TotalPrice,
                Details = model.Details,
                Amount = model.Amount,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                BookCode = model.BookCode,
                BookIdRealm = model.BookIdRealm
            };
        }

        /// <summary>
        /// Does the reverse copy of ModelToData with the same set of fields, so a save followed by
        /// a load returns the same values for them.
        /// </summary>
        private static UtilitiesService DataToModel(UtilitiesServiceRealm model)
        {
            return new UtilitiesService
            {
                Id = model.Id,
                ServerId = model.ServerId,
                Name = model.Name,
                Price = model.Price,
                Details = model.Details,
                Amount = model.Amount,
                TotalPrice = model.TotalPrice,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                BookCode = model.BookCode,
                BookIdRealm = model.BookIdRealm
            };
        }
    }
}
