/*
 * Stores key/value settings with an integer type code and reads them back as Bo.Setting. The Sync
 * overloads wipe the table and reinsert the whole payload. DeleteAndInsert instead replaces a
 * single local setting. The type code is cast to int on write and back to
 * Connect.Constant.DataType on read.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Entity;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao {
    public class SettingDao {
        public static void Sync(List<SettingSync> responses) {
            // Delete all
            BaseRepository.Instance.DeleteAll<SettingRealm>();
            // Insert datas
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }
        
        public static void Sync(List<SettingSyncV7> responses) {
            // Delete all
            BaseRepository.Instance.DeleteAll<SettingRealm>();
            // Insert datas
            BaseRepository.Instance.AddRange(responses.Select(ModelToDataV7));
        }

        public static List<Bo.Setting> All() {
            var realms = BaseRepository.Instance.All<SettingRealm>();
            return realms?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Returns false for null. A positive Id first deletes that row; an Id of zero or less
        /// skips the delete and just inserts. The new row is built without the old Id. The result
        /// is true when Add returns a non-null row.
        /// </summary>
        public static bool DeleteAndInsert(SettingEntity setting) {
            if (setting == null) return false;
            if(setting.Id > 0) BaseRepository.Instance.Delete<SettingRealm>(setting.Id);
            return BaseRepository.Instance.Add(ModelToData(setting)) != null;
        }

        private static SettingRealm ModelToData(SettingSync model) {
            return new SettingRealm {
                Key = model.Key,
                Value = model.Value,
                DataType = model.DataType
            };
        }
        
        private static SettingRealm ModelToDataV7(SettingSyncV7 model) {
            return new SettingRealm {
                Key = model.Key,
                Value = model.Value,
                DataType = (int)model.DataType
            };
        }

        /// <summary>
        /// Stores the entity's ValueType enum as its integer value, for example an enum member with
        /// value 2 is saved as DataType 2.
        /// </summary>
        private static SettingRealm ModelToData(SettingEntity model) {
            return new SettingRealm {
                Key = model.Key,
                Value = model.Value,
                DataType = (int) model.ValueType
            };
        }

        /// <summary>
        /// The stored integer is cast back to the DataType enum without a range check.
        /// </summary>
        private static Bo.Setting DataToModel(SettingRealm model) {
            return new Bo.Setting(model.Key, model.Value, ((Connect.Constant.DataType) model.DataType));
        }
    }
}
