/*
 * Converts between BookOtherHistory models and BookOtherHistoryRealm records and reads and writes
 * them through BaseRepository.Instance. ModelToData and DataToModel copy the same eight fields in
 * each direction. InsertOrUpdate looks for a stored record with the same PhoneNumber: it adds a
 * new record when none is found, and otherwise reuses the stored Id and updates that record.
 * GetAllBookOtherHistory returns at most five entries for the signed-in user's phone.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class BookOtherHistoryDao
    {
        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<BookOtherHistoryRealm>();
        }

        public static void Delete(int id)
        {
            BaseRepository.Instance.Delete<BookOtherHistoryRealm>(id);
        }

        public static BookOtherHistoryRealm UpdateDb(BookOtherHistory history)
        {
            // ModelToData copies every mapped field, so the update carries all eight values from
            // the model, not only the ones that changed.
            return BaseRepository.Instance.Update(ModelToData(history));
        }

        public static List<BookOtherHistory> GetAllBookOtherHistory()
        {
            var bookOtherHistoryRealms = BaseRepository.Instance.All<BookOtherHistoryRealm>(SortOrder.Descending);
            // If All returns null, the ?. makes this method return null. Otherwise only the
            // session user's rows are kept, and the OrderByDescending here replaces the
            // repository's sort. For example, with seven rows of which two are pinned, the result
            // is the two pinned rows, newest first, then the three newest unpinned rows.
            return bookOtherHistoryRealms
                ?.Where(x => x.UserPhone == SessionStore.User.Phone)
                .OrderByDescending(history => history.IsPin).ThenByDescending(history => history.Datetime).Take(5)
                .Select(DataToModel)
                .ToList();
        }

        public static bool InsertAll(List<BookOtherHistory> histories)
        {
            // A null or empty list never reaches the repository and counts as success.
            if (histories == null || histories.Count == 0)
            {
                return true;
            }

            return BaseRepository.Instance.AddRange(histories.Select(ModelToData));
        }

        public static BookOtherHistoryRealm InsertOrUpdate(BookOtherHistory history)
        {
            // The match is on PhoneNumber alone, not UserPhone, so a record saved under another
            // user with the same number is found and updated.
            var bookOtherHistoryDb =
                BaseRepository.Instance.FirstOrDefault<BookOtherHistoryRealm>(realm =>
                    realm.PhoneNumber == history.PhoneNumber);

            // A record with Id 0 is treated the same as no record, so a new row is added.
            if (bookOtherHistoryDb == null || bookOtherHistoryDb.Id == 0)
            {
                return BaseRepository.Instance.Add(ModelToData(history));
            }

            // This writes the stored Id onto the caller's object, so the model keeps it after the
            // call.
            history.Id = bookOtherHistoryDb.Id;
            return UpdateDb(history);
        }

        private static BookOtherHistoryRealm ModelToData(BookOtherHistory history)
        {
            return new BookOtherHistoryRealm
            {
                Id = history.Id,
                Name = history.Name,
                PhoneNumber = history.PhoneNumber,
                PaymentMethod = history.PaymentMethod,
                IsPayWithCard = history.IsPayWithCard,
                Datetime = history.Datetime,
                UserPhone = history.UserPhone,
                IsPin = history.IsPin
            };
        }

        public static BookOtherHistory DataToModel(BookOtherHistoryRealm historyRealm)
        {
            return new BookOtherHistory
            {
                Id = historyRealm.Id,
                Name = historyRealm.Name,
                PhoneNumber = historyRealm.PhoneNumber,
                PaymentMethod = historyRealm.PaymentMethod,
                IsPayWithCard = historyRealm.IsPayWithCard,
                Datetime = historyRealm.Datetime,
                UserPhone = historyRealm.UserPhone,
                IsPin = historyRealm.IsPin
            };
        }
    }
}
