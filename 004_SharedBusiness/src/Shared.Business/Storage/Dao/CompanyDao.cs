/*
 * Stores the company list received from sync and keeps the user's favorite marks across each
 * refresh. Each Sync overload first records the stored rows with CompanyType 1, keyed by
 * CompanyKey, and then deletes every row. It then re-adds the server list and marks a company
 * Favorite when its key was in that recorded set. For example, if key 42 was stored with type 1
 * and the server sends keys 42 and 7, key 42 comes back Favorite and key 7 comes back Normal.
 * Update and DataToModel convert between the Company model and the row, storing CompanyOption as a
 * JSON string.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class CompanyDao
    {
        /// <summary>
        /// The favorites lookup must be built before DeleteAll, because the delete erases the only
        /// record of which keys were favorites. If two type-1 rows shared a CompanyKey,
        /// ToDictionary would throw before anything is deleted.
        /// </summary>
        public static void Sync(List<CompanySync> responses)
        {
            var companies = BaseRepository.Instance.All<CompanyRealm>()?.Where(realm => realm.CompanyType == 1)
                .ToDictionary(realm => realm.CompanyKey, realm => realm);

            BaseRepository.Instance.DeleteAll<CompanyRealm>();
            BaseRepository.Instance.AddRange(responses.Select(sync => ModelToData(sync, companies)));
        }

        /// <summary>
        /// Same replace-and-restore-favorites sequence as the other overload, but it maps the V7
        /// response shape through ModelToDataV7.
        /// </summary>
        public static void Sync(List<CompanySyncV7> responses)
        {
            var companies = BaseRepository.Instance.All<CompanyRealm>()?.Where(realm => realm.CompanyType == 1)
                .ToDictionary(realm => realm.CompanyKey, realm => realm);

            BaseRepository.Instance.DeleteAll<CompanyRealm>();
            BaseRepository.Instance.AddRange(responses.Select(sync => ModelToDataV7(sync, companies)));
        }

        public static List<Company> All()
        {
            var realms = BaseRepository.Instance.All<CompanyRealm>();
            return realms?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Returns whatever the repository's Update gives back for the row built from the model,
        /// including its Id and serialized options.
        /// </summary>
        public static CompanyRealm Update(Company company)
        {
            var data = ModelToData(company);
            return BaseRepository.Instance.Update(data);
        }

        /// <summary>
        /// The V7 payload supplies BrandName for Reputation and ExtendJson for CompanyJson. It has
        /// no ProvinceId or TaxiType, so those columns keep their default values on rows synced
        /// this way.
        /// </summary>
        private static CompanyRealm ModelToDataV7(CompanySyncV7 model,
            IDictionary<int, CompanyRealm> dictionary)
        {
            var companyType = CompanyType.Normal;
            // A company is Favorite only when its key appears in the favorites captured before the
            // delete; every other company is stored as Normal.
            if (!dictionary.Empty() && dictionary.ContainsKey(model.CompanyKey))
            {
                companyType = CompanyType.Favorite;
            }

            return new CompanyRealm
            {
                Name = model.Name,
                Reputation = model.BrandName,
                Phone = model.Phone,
                Logo = model.Logo,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                XnCode = model.XnCode,
                CompanyJson = model.ExtendJson,
                CompanyType = (int) companyType,
            };
        }

        /// <summary>
        /// Any favorite whose key is missing from the new server list is dropped, because only
        /// companies in responses are re-added.
        /// </summary>
        private static CompanyRealm ModelToData(CompanySync model, IDictionary<int, CompanyRealm> dictionary)
        {
            var companyType = CompanyType.Normal;
            if (!dictionary.Empty() && dictionary.ContainsKey(model.CompanyKey))
            {
                companyType = CompanyType.Favorite;
            }

            return new CompanyRealm
            {
                Name = model.Name,
                Reputation = model.Reputation,
                Phone = model.Phone,
                Logo = model.Logo,
                ProvinceId = model.ProvinceId,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                TaxiType = model.TaxiType,
                XnCode = model.XnCode,
                CompanyJson = model.CompanyJson,
                CompanyType = (int) companyType
            };
        }

        /// <summary>
        /// Copies Id so the repository can match the existing row, and converts CompanyOption into
        /// the stored JSON string with ToJsonString.
        /// </summary>
        private static CompanyRealm ModelToData(Company model)
        {
            return new CompanyRealm
            {
                Id = model.Id,
                Name = model.Name,
                Reputation = model.Reputation,
                Phone = model.Phone,
                Logo = model.Logo,
                ProvinceId = model.ProvinceId,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                TaxiType = model.TaxiType,
                XnCode = model.XnCode,
                CompanyJson = model.CompanyOption.ToJsonString(),
                CompanyType = (int) model.CompanyType
            };
        }

        /// <summary>
        /// Rebuilds CompanyOption by deserializing the stored JSON, and casts the stored integer
        /// back to the CompanyType enum.
        /// </summary>
        private static Company DataToModel(CompanyRealm model)
        {
            return new Company
            {
                Id = model.Id,
                Name = model.Name,
                Reputation = model.Reputation,
                Phone = model.Phone,
                Logo = model.Logo,
                ProvinceId = model.ProvinceId,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                TaxiType = model.TaxiType,
                XnCode = model.XnCode,
                CompanyOption = model.CompanyJson.DeserializeJson<CompanyOption>(),
                CompanyType = (CompanyType) model.CompanyType
            };
        }
    }
}
