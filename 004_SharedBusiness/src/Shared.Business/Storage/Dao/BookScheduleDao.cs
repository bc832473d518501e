/*
 * Keeps one booking schedule in local storage by copying between the BookSchedule model and the
 * flat ScheduleRealm record. Insert clears every stored schedule before adding the new one, so a
 * schedule saved through Insert becomes the only row, and GetActive reads it back as the first
 * row. ModelToData spreads the three BaAddress objects into separate latitude, longitude, name and
 * formatted-address columns, and DataToModel regroups those columns into new BaAddress instances.
 * All reads and writes go through the shared BaseRepository.Instance.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class BookScheduleDao
    {
        /// <summary>
        /// Returns null, not an empty list, when the repository yields no collection; otherwise
        /// each stored row is converted through DataToModel.
        /// </summary>
        public static List<BookSchedule> All()
        {
            var realms = BaseRepository.Instance.All<ScheduleRealm>();
            return realms?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Takes the first stored schedule, or null when none exist. Because Insert wipes the table
        /// first, this is normally the one schedule saved last through Insert.
        /// </summary>
        public static BookSchedule GetActive()
        {
            var realm = BaseRepository.Instance.All<ScheduleRealm>().FirstOrDefault();
            return realm != null ? DataToModel(realm) : null;
        }

        /// <summary>
        /// Delete must run before Add so the table holds a single schedule; without it, GetActive
        /// could return an older row instead of the one just inserted.
        /// </summary>
        public static void Insert(BookSchedule bookSchedule)
        {
            Delete();
            var data = ModelToData(bookSchedule);
            BaseRepository.Instance.Add(data);
        }

        /// <summary>
        /// Builds a fresh ScheduleRealm from the model and hands it to the repository's Update; no
        /// existing row is read first.
        /// </summary>
        public static void Update(BookSchedule bookSchedule)
        {
            var data = ModelToData(bookSchedule);
            BaseRepository.Instance.Update(data);
        }

        public static void Delete()
        {
            BaseRepository.Instance.DeleteAll<ScheduleRealm>();
        }

        /// <summary>
        /// Requires FromAddress, ToAddress and ToAddress2 to be non-null, because each one is
        /// dereferenced for its four fields; a null address throws NullReferenceException before
        /// anything is written.
        /// </summary>
        private static ScheduleRealm ModelToData(BookSchedule model)
        {
            return new ScheduleRealm
            {
                CompanyId = model.CompanyId,
                PromotionCode = model.PromotionCode,
                PromotionType = model.PromotionType,
                PromotionMoney = model.PromotionMoney,
                PromotionPercent = model.PromotionPercent,
                Note = model.Note,
                ScheduleDate = model.ScheduleDate,
                VehicleTypeId = model.VehicleTypeId,
                PriceMin = model.PriceMin,
                PriceMax = model.PriceMax,
                PriceMinInit = model.PriceMinInit,
                PriceMaxInit = model.PriceMaxInit,
                FromLat = model.FromAddress.Lat,
                FromLng = model.FromAddress.Lng,
                FromAddressName = model.FromAddress.Name,
                FromFormattedAddress = model.FromAddress.FormattedAddress,
                ToLat = model.ToAddress.Lat,
                ToLng = model.ToAddress.Lng,
                ToAddressName = model.ToAddress.Name,
                ToFormattedAddress = model.ToAddress.FormattedAddress,
                ToLat2 = model.ToAddress2.Lat,
                ToLng2 = model.ToAddress2.Lng,
                ToAddressName2 = model.ToAddress2.Name,
                ToFormattedAddress2 = model.ToAddress2.FormattedAddress,
                PrivateCode = model.PrivateCode,
                BookId = model.BookId,
                VehiclePlate = model.VehiclePlate,
                DriverName = model.DriverName,
                DriverMobile = model.DriverMobile
            };
        }

        /// <summary>
        /// Always creates all three BaAddress objects, even when the stored columns are empty, so
        /// callers get non-null addresses back. For example, a row with ToLat2 = 0 and
        /// ToAddressName2 = null yields a ToAddress2 with Lat 0 and Name null.
        /// </summary>
        private static BookSchedule DataToModel(ScheduleRealm model)
        {
            return new BookSchedule
            {
                CompanyId = model.CompanyId,
                PromotionCode = model.PromotionCode,
                PromotionType = model.PromotionType,
                PromotionMoney = model.PromotionMoney,
                PromotionPercent = model.PromotionPercent,
                Note = model.Note,
                ScheduleDate = model.ScheduleDate,
                VehicleTypeId = model.VehicleTypeId,
                PriceMin = model.PriceMin,
                PriceMax = model.PriceMax,
                PriceMinInit = model.PriceMinInit,
                PriceMaxInit = model.PriceMaxInit,
                FromAddress = new BaAddress
                {
                    Name = model.FromAddressName,
                    Lat = model.FromLat,
                    Lng = model.FromLng,
                    FormattedAddress = model.FromFormattedAddress
                },
                ToAddress = new BaAddress
                {
                    Name = model.ToAddressName,
                    Lat = model.ToLat,
                    Lng = model.ToLng,
                    FormattedAddress = model.ToFormattedAddress
                },
                ToAddress2 = new BaAddress
                {
                    Name = model.ToAddressName2,
                    Lat = model.ToLat2,
                    Lng = model.ToLng2,
                    FormattedAddress = model.ToFormattedAddress2
                },
                PrivateCode = model.PrivateCode,
                BookId = model.BookId,
                VehiclePlate = model.VehiclePlate,
                DriverName = model.DriverName,
                DriverMobile = model.DriverMobile
            };
        }
    }
}
