/*
 * Replaces the stored landmark set with a synced list and reads it back as Landmark objects. Each
 * Sync overload clears the LandmarkRealm records and adds one converted record per item; the two
 * overloads differ only in which sync shape they map from. All then rebuilds each Landmark,
 * parsing its JSON options and decoding its polygon string into coordinates.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class LandmarkDao
    {
        public static void Sync(List<LandmarkSync> responses)
        {
            // Clearing first makes each sync a full replacement. The list must not be null,
            // because Select would throw ArgumentNullException after the clear has already run.
            BaseRepository.Instance.DeleteAll<LandmarkRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static void Sync(List<LandmarkSyncV7> response)
        {
            BaseRepository.Instance.DeleteAll<LandmarkRealm>();
            // Does the same full replacement as the other overload, but maps each item with
            // ModelToDataV7.
            BaseRepository.Instance.AddRange(response.Select(ModelToDataV7));
        }

        public static List<Landmark> All()
        {
            var realms = BaseRepository.Instance.All<LandmarkRealm>();
            // Returns null rather than an empty list when All yields null.
            return realms?.Select(DataToModel).ToList();
        }

        private static LandmarkRealm ModelToData(LandmarkSync model)
        {
            return new LandmarkRealm
            {
                LandmarkId = model.LandmarkId,
                Polygone = model.Polygone,
                AddressSource = model.AddressSource,
                AverageSpeed = model.AverageSpeed,
                DistanceMultiplier = model.DistanceMultiplier,
                AdditionTime = model.AdditionTime,
                SubType = (int) model.SubType,
                LandmarkJson = model.LandmarkJson
            };
        }

        /// <summary>
        /// Maps the V7 names onto the same stored fields: Polygon goes to Polygone, AddressType to
        /// AddressSource, Template to SubType and ExtendJson to LandmarkJson.
        /// </summary>
        private static LandmarkRealm ModelToDataV7(LandmarkSyncV7 model)
        {
            return new LandmarkRealm
            {
                LandmarkId = model.LandmarkId,
                Polygone = model.Polygon,
                AddressSource = model.AddressType,
                AverageSpeed = model.AverageSpeed,
                DistanceMultiplier = model.DistanceMultiplier,
                AdditionTime = model.AdditionTime,
                SubType = (int) model.Template,
                LandmarkJson = model.ExtendJson
            };
        }

        /// <summary>
        /// When LandmarkJson deserializes to null, a LandmarkOption with GeoType Normal is used
        /// instead, so LandmarkOption is never null. CoordinatePolys comes from
        /// MapUtils.PolylineDecode applied to the same Polygone string, which is also kept as
        /// Polygon.
        /// </summary>
        private static Landmark DataToModel(LandmarkRealm model)
        {
            return new Landmark
            {
                Id = model.Id,
                LandmarkId = model.LandmarkId,
                Polygon = model.Polygone,
                AddressSource = model.AddressSource,
                AverageSpeed = model.AverageSpeed,
                DistanceMultiplier = model.DistanceMultiplier,
                AdditionTime = model.AdditionTime,
                SubType = model.SubType,
                LandmarkOption = model.LandmarkJson.DeserializeJson<LandmarkOption>() ?? new LandmarkOption
                {
                    GeoType = Connect.Http.Sync.Model.Geographics.GeographicType.Normal
                },
                CoordinatePolys = MapUtils.PolylineDecode(model.Polygone).ToList()
            };
        }
    }
}
