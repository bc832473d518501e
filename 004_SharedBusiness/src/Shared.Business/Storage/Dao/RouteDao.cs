/*
 * Rebuilds the local route table from a server sync payload and reads it back as business routes.
 * Each Sync overload, one per payload format, clears every stored RouteRealm and inserts the
 * mapped rows, so a sync replaces rather than merges. All maps stored rows back to Bo.Route,
 * parsing each row's RouteJson into a RouteOption.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao {
    public  class RouteDao {
        /// <summary>
        /// Select is lazy, so ModelToData runs only as AddRange enumerates the list, after the
        /// table has been emptied.
        /// </summary>
        public static void Sync(List<RouteSync> responses) {
            // Delete all
            BaseRepository.Instance.DeleteAll<RouteRealm>();
            // Insert datas
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        /// <summary>
        /// The V7 payload lands in the same RouteRealm table as the older format, mapped through
        /// ModelToDataV7.
        /// </summary>
        public static void Sync(List<RouteSyncV7> responseRoutes) {
            // Delete all
            BaseRepository.Instance.DeleteAll<RouteRealm>();
            // Insert datas
            BaseRepository.Instance.AddRange(responseRoutes.Select(ModelToDataV7));
        }

        /// <summary>
        /// The result is a lazy sequence, so DataToModel and its JSON parse rerun on every
        /// enumeration. A null from the repository passes through as null.
        /// </summary>
        public static IEnumerable<Bo.Route> All() {
            var realms = BaseRepository.Instance.All<RouteRealm>();
            return realms?.Select(DataToModel);
        }
        
        private static RouteRealm ModelToData(RouteSync model) {
            return new RouteRealm {
                RouteId = model.RouteId,
                RouteCode = model.RouteCode,
                RouteNameVi = model.RouteNameVi,
                RouteNameEn = model.RouteNameEn,
                LandmarkId = model.LandmarkId,
                RouteOrder = model.RouteOrder,
                CompanyId = model.CompanyId,
                RouteType = (int) model.RouteType,
                RouteJson = model.RouteJson
            };
        }
        
        /// <summary>
        /// Any exception from the JSON parse yields a default option with IsActive Normal and
        /// DistanceInviteUser 200, so one bad row does not break the whole read.
        /// </summary>
        private static Bo.Route DataToModel(RouteRealm data) {
            RouteOption routeOption;

            try {
                routeOption = JsonConvert.DeserializeObject<RouteOption>(data.RouteJson);
            } catch (System.Exception) {
                routeOption = new RouteOption {
                    IsActive = RouteActive.Normal,
                    DistanceInviteUser = 200
                };
            }

            // JSON text "null" deserializes to a null option without throwing, which is why
            // IsActive checks for null. It is true only when the option's IsActive is
            // RouteActive.RouteActive.
            return new Bo.Route {
                Id = data.Id,
                RouteId = data.RouteId,
                RouteCode = data.RouteCode,
                NameLang = data.RouteNameVi,
                LandmarkId = data.LandmarkId,
                RouteOrder = data.RouteOrder,
                CompanyId = data.CompanyId,
                RouteType = (RouteType) data.RouteType,
                RouteJson = data.RouteJson,
                RouteOption = routeOption,
                IsActive = routeOption != null && routeOption.IsActive == RouteActive.RouteActive
            };
        }
        
        /// <summary>
        /// V7 fields are renamed on the way in: Stt becomes RouteOrder, ExtendJson becomes
        /// RouteJson and Name becomes RouteNameVi. RouteNameEn is left unset.
        /// </summary>
        private static RouteRealm ModelToDataV7(RouteSyncV7 model) {
            return new RouteRealm {
                RouteId = model.RouteId,
                RouteCode = model.RouteCode,
                LandmarkId = model.LandmarkId,
                RouteOrder = model.Stt,
                CompanyId = model.CompanyId,
                RouteType = (int)model.Type,
                RouteJson = model.ExtendJson,
                RouteNameVi = model.Name
            };
        }
    }
}
