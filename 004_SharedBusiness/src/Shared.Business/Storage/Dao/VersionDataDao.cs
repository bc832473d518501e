/*
 * Stores the app's version data through the shared BaseRepository by mapping between the
 * VersionData model and its VersionDataRealm entity. Reads return the last stored row as a model.
 * SyncUpdate replaces every stored row with the given version, so one row remains, and it keeps
 * the previous OldRateNote.
 */
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class VersionDataDao
    {
        public static VersionData GetLastOrDefault()
        {
            var realm = BaseRepository.Instance.All<VersionDataRealm>()?.LastOrDefault();
            return realm != null
                ? DataToModel(realm)
                : null;
        }

        public static void SyncUpdate(VersionData version)
        {
            // The old row must be read before DeleteAll runs, or its OldRateNote would be lost.
            var lastRealm = GetLastOrDefault();
            if (lastRealm != null)
            {
                // The incoming OldRateNote is overwritten only when a previous row exists.
                version.OldRateNote = lastRealm.OldRateNote;
            }
            BaseRepository.Instance.DeleteAll<VersionDataRealm>();
            BaseRepository.Instance.Add(ModelToData(version));
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<VersionDataRealm>();
        }

        /// <summary>
        /// An extension method that writes the mapped entity through the repository's Update.
        /// </summary>
        public static void Update(this VersionData version)
        {
            var data = ModelToData(version);
            BaseRepository.Instance.Update(data);
        }

        /// <summary>
        /// Both mappers copy the same twelve fields one by one, so a new field must be added to
        /// each or it is silently dropped on save or load.
        /// </summary>
        private static VersionDataRealm ModelToData(VersionData model)
        {
            return new VersionDataRealm
            {
                Id = model.Id,
                Company = model.Company,
                VehicleType = model.VehicleType,
                FeedbackType = model.FeedbackType,
                Price = model.Price,
                Landmark = model.Landmark,
                Route = model.Route,
                RouteVehicle = model.RouteVehicle,
                Setting = model.Setting,
                RateNote = model.RateNote,
                OldRateNote = model.OldRateNote,
                HighLight = model.HighLight
            };
        }

        private static VersionData DataToModel(VersionDataRealm model)
        {
            return new VersionData
            {
                Id = model.Id,
                Company = model.Company,
                VehicleType = model.VehicleType,
                FeedbackType = model.FeedbackType,
                Price = model.Price,
                Landmark = model.Landmark,
                Route = model.Route,
                RouteVehicle = model.RouteVehicle,
                Setting = model.Setting,
                RateNote = model.RateNote,
                OldRateNote = model.OldRateNote,
                HighLight = model.HighLight
            };
        }
    }
}
