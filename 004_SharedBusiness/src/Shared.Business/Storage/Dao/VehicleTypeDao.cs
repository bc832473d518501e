/*
 * Keeps the locally stored vehicle types in step with server sync responses and turns stored rows
 * into VehicleType objects. Both Sync overloads delete every stored VehicleTypeRealm before adding
 * the converted responses, so the store holds only the latest response. The overloads differ only
 * in which mapper reads the response shape. All reads every row back through DataToModel, which
 * also parses VehicleTypeJson into a VehicleTypeOption.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class VehicleTypeDao
    {
        /// <summary>
        /// This overload replaces the whole table: delete first, then insert. An empty list leaves
        /// no vehicle types stored. A null list throws from Select after the delete has already
        /// run.
        /// </summary>
        public static void Sync(List<VehicleTypeSync> responses)
        {
            BaseRepository.Instance.DeleteAll<VehicleTypeRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        /// <summary>
        /// Returns null, not an empty list, when the repository gives null.
        /// </summary>
        public static List<VehicleType> All()
        {
            var data = BaseRepository.Instance.All<VehicleTypeRealm>();
            return data?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Copies fields with matching names one to one, including MarkerRotation, which the V7
        /// mapper does not set.
        /// </summary>
        private static VehicleTypeRealm ModelToData(VehicleTypeSync model)
        {
            return new VehicleTypeRealm
            {
                VehicleTypeId = model.VehicleTypeId,
                Seat = model.Seat,
                IconCode = model.IconCode,
                IconResc = model.IconResc,
                Description = model.Description,
                Type = model.Type,
                Orders = model.Orders,
                IsShowPrice = model.IsShowPrice,
                IcMarkerUrl = model.IcMarkerUrl,
                MarkerRotation = model.MarkerRotation,
                VehicleTypeJson = model.VehicleTypeJson,
                NameVi = model.NameVi
            };
        }

        /// <summary>
        /// Maps the V7 shape, whose names differ: Icon to IconResc, Order to Orders, IconCodeMap to
        /// IcMarkerUrl, ExtendJson to VehicleTypeJson and Name to NameVi. MarkerRotation is not
        /// set, so it keeps the VehicleTypeRealm default.
        /// </summary>
        private static VehicleTypeRealm ModelToDataV7(VehicleTypeSyncV7 model)
        {
            return new VehicleTypeRealm
            {
                VehicleTypeId = model.VehicleTypeId,
                Seat = model.Seat,
                IconCode = model.IconCode,
                IconResc = model.Icon,
                Description = model.Description,
                Type = model.Type,
                Orders = model.Order,
                IsShowPrice = model.IsShowPrice,
                IcMarkerUrl = model.IconCodeMap,
                VehicleTypeJson = model.ExtendJson,
                NameVi = model.Name
            };
        }

        /// <summary>
        /// Convert Realm model -> Business Object(Storage.Bo.VehicleType)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static VehicleType DataToModel(VehicleTypeRealm model)
        {
            // NameVi becomes NameLang. Type is cast to CarTypeByRoute with no range check, so an
            // unlisted number passes through as an unnamed enum value. CompanyId is read from the
            // row, though neither mapper here fills it. VehicleTypeOption is parsed from the JSON
            // text on every conversion.
            return new VehicleType
            {
                VehicleId = model.VehicleTypeId,
                NameLang = model.NameVi,
                Seat = model.Seat,
                IconCode = model.IconCode,
                IconResc = model.IconResc,
                Description = model.Description,
                Type = (CarTypeByRoute) model.Type,
                Orders = model.Orders,
                IsShowPrice = model.IsShowPrice,
                IcMarkerUrl = model.IcMarkerUrl,
                MarkerRotation = model.MarkerRotation,
                CompanyId = model.CompanyId,
                VehicleTypeJson = model.VehicleTypeJson,
                VehicleTypeOption = model.VehicleTypeJson.DeserializeJson<VehicleTypeOption>()
            };
        }

        /// <summary>
        /// Performs the same delete-then-insert as the other overload, converting each V7 response
        /// with ModelToDataV7.
        /// </summary>
        public static void Sync(List<VehicleTypeSyncV7> responses)
        {
            BaseRepository.Instance.DeleteAll<VehicleTypeRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToDataV7));
        }
    }
}
