/*
 * Replaces the stored route-to-vehicle links with each sync payload and reads them back as
 * RouteVehicleType objects. Both Sync overloads delete every RouteVehicleRealm first and then
 * insert the mapped rows. All copies each stored row into a model and returns the result as a
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao {
    public class RouteVehicleDao {
        public static void Sync(List<RouteVehicleSync> responses) {
            // Delete all
            BaseRepository.Instance.DeleteAll<RouteVehicleRealm>();
            // Insert datas
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static void Sync(List<RouteVehicleSyncV7> responses) {
            // Delete all
            BaseRepository.Instance.DeleteAll<RouteVehicleRealm>();
            // Insert datas
            BaseRepository.Instance.AddRange(responses.Select(ModelToDataV7));
        }

        /// <summary>
        /// ToList materializes the mapped rows once. If the repository returns null, the method
        /// returns null instead of an empty list.
        /// </summary>
        public static List<RouteVehicleType> All() {
            var realms = BaseRepository.Instance.All<RouteVehicleRealm>();
            return realms?.Select(DataToModel).ToList();
        }
        
        /// <summary>
        /// V7 rows carry CompanyIds but no RouteVehicleJson. The IsDefault flag is stored as
        /// IsVehicleActive.
        /// </summary>
        private static RouteVehicleRealm ModelToDataV7(RouteVehicleSyncV7 model) {
            return new RouteVehicleRealm {
                RouteVehicleTypeId = model.Id,
                RouteId = model.RouteId,
                VehicleId = model.VehicleId,
                VehicleStt = model.Stt,
                IsVehicleActive = model.IsDefault,
                CompanyIds = model.CompanyIds
            };
        }
        /// <summary>
        /// Older-format rows fill RouteVehicleJson and leave CompanyIds unset. That is the reverse
        /// of ModelToDataV7.
        /// </summary>
        private static RouteVehicleRealm ModelToData(RouteVehicleSync model) {
            return new RouteVehicleRealm {
                RouteVehicleTypeId = model.RouteVehicleTypeId,
                RouteId = model.RouteId,
                VehicleId = model.VehicleId,
                VehicleStt = model.VehicleStt,
                IsVehicleActive = model.IsVehicleActive,
                RouteVehicleJson = model.RouteVehicleJson
            };
        }
        
        /// <summary>
        /// Copies both CompanyIds and RouteVehicleJson, so whichever one the sync format left unset
        /// comes back at its default.
        /// </summary>
        private static RouteVehicleType DataToModel(RouteVehicleRealm model) {
            return new RouteVehicleType {
                RouteVehicleTypeId = model.RouteVehicleTypeId,
                RouteId = model.RouteId,
                VehicleId = model.VehicleId,
                VehicleStt = model.VehicleStt,
                IsVehicleActive = model.IsVehicleActive,
                RouteVehicleJson = model.RouteVehicleJson,
                CompanyIds = model.CompanyIds
            };
        }
    }
}
