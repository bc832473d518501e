/*
 * Reads and writes saved addresses in a local store through BaseRepository, converting between
 * AddressHistoryRealm records and AddressHistory models with ModelToData and DataToModel. Reads
 * split records by type: recent and favourite entries, capped at five, versus home, work and
 * school entries, and both skip blank addresses and origin coordinates. InsertAddressHistory keeps
 * the recent-history list bounded by removing one entry before adding, and skips any address whose
 * formatted text is already stored under any type. ConvertTo maps a second address-type enum onto
 * AddressHistoryType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Data;
using Shared.Data.RealmEntity;
using AddressHistoryTypeLt465 = Shared.Business.Storage.Constant.AddressHistoryTypeLt465;

namespace Shared.Business.Storage.Dao
{
    public partial class AddressHistoryDao
    {
        /// <summary>
        /// Records are ordered by their numeric AddressType and then by newest UpdateDate, and only
        /// the first five are kept after that ordering. A type with a lower value can therefore
        /// fill all five slots and crowd out the other type. Any exception gives null rather than
        /// an empty list, so callers must check for null.
        /// </summary>
        public static List<AddressHistory> GetAddressHistory()
        {
            try
            {
                // If All returns null, the null-conditional makes the whole chain yield null
                // instead of throwing.
                return
                    BaseRepository.Instance.All<AddressHistoryRealm>(SortOrder.Descending)?
                        .Where(c => (c.AddressType == (int) AddressHistoryType.History ||
                                     c.AddressType == (int) AddressHistoryType.Favourite) &&
                                    !string.IsNullOrWhiteSpace(c.FormatAddress) &&
                                    !Utils.IsOrigin(c.AddressLatitude, c.AddressLongitude))
                        .OrderBy(c => c.AddressType)
                        .ThenByDescending(c => c.UpdateDate)
                        .Take(5)?
                        .Select(DataToModel)
                        .ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This list has no size cap and is ordered by descending type value only, with no date
        /// ordering inside a type. Like GetAddressHistory, it returns null on any exception.
        /// </summary>
        public static List<AddressHistory> GetFavoriteAddressHistory()
        {
            try
            {
                return BaseRepository.Instance.All<AddressHistoryRealm>(SortOrder.Descending)?
                    .Where(c => (c.AddressType == (int) AddressHistoryType.Home ||
                                 c.AddressType == (int) AddressHistoryType.Work ||
                                 c.AddressType == (int) AddressHistoryType.School) &&
                                !string.IsNullOrWhiteSpace(c.FormatAddress) &&
                                !Utils.IsOrigin(c.AddressLatitude, c.AddressLongitude))
                    .OrderByDescending(c => c.AddressType)
                    .Select(DataToModel)
                    .ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<AddressHistoryRealm>();
        }

        public static void Delete(int id)
        {
            BaseRepository.Instance.Delete<AddressHistoryRealm>(id);
        }

        /// <summary>
        /// Every record with the given type is removed, so Delete(AddressHistoryType.Home) clears
        /// all stored home entries, not just one.
        /// </summary>
        public static void Delete(AddressHistoryType type)
        {
            var addressHistoryRealm =
                BaseRepository.Instance.FindQueryable<AddressHistoryRealm>(realm =>
                    realm.AddressType == (int) type);
            BaseRepository.Instance.Delete(addressHistoryRealm);
        }


        /// <summary>
        /// Returns the Id of the added record, or 0 when address is null.
        /// </summary>
        public static int Insert(AddressHistory address)
        {
            if (address != null)
            {
                var data = ModelToData(address);
                return BaseRepository.Instance.Add(data).Id;
            }

            return 0;
        }

        /// <summary>
        /// When Empty() reports no items, it returns before deleting anything, so the stored
        /// records survive. Otherwise every record is replaced by the given list.
        /// </summary>
        public static void DeleteAndInsertAll(List<AddressHistory> address)
        {
            if (address.Empty())
            {
                return;
            }

            BaseRepository.Instance.DeleteAll<AddressHistoryRealm>();
            BaseRepository.Instance.AddRange(address, ModelToData);
        }

        public static void InsertAddressHistory(BaAddress address)
        {
            if (address == null)
            {
                return;
            }

            // The records are copied to an array once, so the duplicate check, the filter and the
            // indexing below all work on the same snapshot in the repository's descending order.
            var histories = BaseRepository.Instance.All<AddressHistoryRealm>(SortOrder.Descending).ToArray();

            // Matching uses exact FormatAddress text across every type, so an address already
            // saved as Home or Favourite is not added to history again.
            if (histories.Any() &&
                histories.FirstOrDefault(c => c.FormatAddress == address.FormattedAddress) != null)
            {
                return;
            }

            // The filter keeps the snapshot's descending order, so the last element is the final
            // history entry in that order.
            var list = histories.Where(c => c.AddressType == (int) AddressHistoryType.History).ToList();
            var totalRow = list.Count();

            // With five or more history entries, exactly one is removed before adding. For
            // example, five entries become four and then five again; seven would become six and
            // then seven.
            if (totalRow >= 5)
            {
                Delete(list[totalRow - 1].Id);
            }

            // Id and UsedCount are left at their defaults here, so the new record starts with the
            // model's default usage count.
            var data = ModelToData(new AddressHistory
            {
                AddressLatitude = address.Lat,
                AddressLongitude = address.Lng,
                CustomName = address.CustomName,
                AddressName = address.Name,
                FormatAddress = address.FormattedAddress,
                AddressType = AddressHistoryType.History
            });
            BaseRepository.Instance.Add(data);
        }

        /// <summary>
        /// The record is built directly rather than through ModelToData, so UsedCount is not
        /// carried over from the model. Returns -1 for a null model.
        /// </summary>
        public static int Update(AddressHistory address)
        {
            if (address != null)
            {
                var data = new AddressHistoryRealm
                {
                    Id = address.Id,
                    AddressName = address.AddressName,
                    CustomName = address.CustomName,
                    AddressLatitude = address.AddressLatitude,
                    AddressLongitude = address.AddressLongitude,
                    FormatAddress = address.FormatAddress,
                    AddressType = (int) address.AddressType
                };
                return BaseRepository.Instance.Update(data).Id;
            }

            return -1;
        }


        /// <summary>
        /// Unlike InsertAddressHistory, this does no duplicate check and no trimming. It returns -1
        /// for null, which differs from Insert's 0.
        /// </summary>
        public static int InsertAddress(BaAddress address, AddressHistoryType type)
        {
            if (address == null)
            {
                return -1;
            }

            var data = new AddressHistoryRealm
            {
                CustomName = address.CustomName,
                AddressName = address.Name,
                AddressLatitude = address.Lat,
                AddressLongitude = address.Lng,
                FormatAddress = address.FormattedAddress,
                AddressType = (int) type
            };
            return BaseRepository.Instance.Add(data).Id;
        }

        /// <summary>
        /// Takes the first Home record in descending repository order, or null if there is none or
        /// All returns null.
        /// </summary>
        public static AddressHistory GetHomeAddress()
        {
            var realm = BaseRepository.Instance.All<AddressHistoryRealm>(SortOrder.Descending)
                ?.FirstOrDefault(c => c.AddressType == (int) AddressHistoryType.Home);
            return realm != null ? DataToModel(realm) : null;
        }

        public static List<AddressHistory> GetAll()
        {
            // No type or coordinate filtering is applied here; null from the repository passes
            // through as null.
            var data = BaseRepository.Instance.All<AddressHistoryRealm>(SortOrder.Descending);
            return data?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// CreateDate and UpdateDate are not copied, so the record keeps whatever defaults the
        /// store gives them.
        /// </summary>
        private static AddressHistoryRealm ModelToData(AddressHistory model)
        {
            return new AddressHistoryRealm
            {
                Id = model.Id,
                AddressName = model.AddressName,
                CustomName = model.CustomName,
                AddressLatitude = model.AddressLatitude,
                AddressLongitude = model.AddressLongitude,
                FormatAddress = model.FormatAddress,
                AddressType = (int) model.AddressType,
                UsedCount = model.UsedCount
            };
        }

        /// <summary>
        /// The stored int is cast back to AddressHistoryType without a range check, so an unknown
        /// stored value becomes an unnamed enum value. CustomName is passed through GetLang instead
        /// of being copied as stored.
        /// </summary>
        private static AddressHistory DataToModel(AddressHistoryRealm data)
        {
            return new AddressHistory
            {
                Id = data.Id,
                CreateDate = data.CreateDate,
                UpdateDate = data.UpdateDate,
                AddressName = data.AddressName,
                AddressLatitude = data.AddressLatitude,
                AddressLongitude = data.AddressLongitude,
                FormatAddress = data.FormatAddress,
                AddressType = (AddressHistoryType) data.AddressType,
                UsedCount = data.UsedCount,
                CustomName = data.CustomName.GetLang()
            };
        }

        /// <summary>
        /// Any value not listed in the switch falls back to History.
        /// </summary>
        public static AddressHistoryType ConvertTo(AddressHistoryTypeLt465 type)
        {
            switch (type)
            {
                case AddressHistoryTypeLt465.History:
                    return AddressHistoryType.History;
                case AddressHistoryTypeLt465.Favorite:
                    return AddressHistoryType.Favourite;
                case AddressHistoryTypeLt465.Home:
                    return AddressHistoryType.Home;
                case AddressHistoryTypeLt465.Work:
                    return AddressHistoryType.Work;
                case AddressHistoryTypeLt465.School:
                    return AddressHistoryType.School;
                default:
                    return AddressHistoryType.History;
            }
        }
    }
}
