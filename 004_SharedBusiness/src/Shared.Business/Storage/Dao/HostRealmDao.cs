/*
 * Keeps host settings records in the local store and converts them to and from HostRealmEntity
 * objects. Reads look up one record by its numeric key or load every record into a dictionary
 * keyed by HostRealmKey. Writes convert the model with the private ModelToData and DataToModel
 * extension methods and go through BaseRepository.Instance.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class HostRealmDao
    {
        // Remove all hosts.
        public static void RemoveAll()
        {
            BaseRepository.Instance.DeleteAll<HostRealm>();
        }

        public static HostRealmEntity GetHost(HostRealmKey key)
        {
            // The enum key is compared as its int value, which is the number ModelToData stores in
            // Key. The first match is returned, and no match returns null.
            var dataEntity = BaseRepository.Instance.All<HostRealm>().FirstOrDefault(realm => realm.Key == (int) key);
            if (dataEntity == null)
                return null;
            return DataToModel(dataEntity);
        }

        public static Dictionary<HostRealmKey, HostRealmEntity> GetDictionary()
        {
            // ToDictionary throws ArgumentException if two stored records share a Key. If All
            // returns null, the caller gets an empty dictionary instead of null.
            return BaseRepository.Instance.All<HostRealm>()?.Select(DataToModel).ToDictionary(entity => entity.Key, entity => entity) ?? new Dictionary<HostRealmKey, HostRealmEntity>();
        }

        // Insert.
        public static void Insert(HostRealmEntity model)
        {
            if (model == null) return;
            var realm = BaseRepository.Instance.Add(model.ModelToData());
            // ModelToData leaves Id unset, so the id is read back from what Add returns; a null
            // result sets Id to 0.
            model.Id = realm?.Id ?? 0;
        }

        public static void Insert(HostRealm model)
        {
            if (model == null) return;
            // Delete is given the key, and Id is then set to the same number before
            // AddNotAutoIncrease runs. So the record for key 3 is stored with Id 3, which keeps Id
            // equal to Key.
            BaseRepository.Instance.Delete<HostRealm>(model.Key);
            model.Id = model.Key;
            BaseRepository.Instance.AddNotAutoIncrease(model);
        }

        // Remove.
        public static void Remove(HostRealmEntity model)
        {
            if (model == null) return;
            // The record passed to Remove is a new object built from the model, not one fetched
            // from the store, and its Id is left unset.
            BaseRepository.Instance.Remove<HostRealm>(model.ModelToData());
        }

        /// <summary>
        /// Copies every field except Id, and stores the enum key as its int value.
        /// </summary>
        private static HostRealm ModelToData(this HostRealmEntity model)
        {
            return new HostRealm
            {
                Key = (int) model.Key,
                CompanyId = model.CompanyId,
                CompanyName = model.CompanyName,
                HttpDomain = model.HttpDomain,
                TcpDomain = model.TcpDomain,
                TcpPort = model.TcpPort,
                WebDomain = model.WebDomain,
                PrimaryColor = model.PrimaryColor,
                SecondColor = model.SecondColor,
                DomainStatus = model.DomainStatus,
                UseBackupServer = model.UseBackupServer
            };
        }

        /// <summary>
        /// Reverses ModelToData and also carries over the stored Id. An int Key with no matching
        /// HostRealmKey member still casts, giving an unnamed enum value rather than an error.
        /// </summary>
        private static HostRealmEntity DataToModel(this HostRealm model)
        {
            return new HostRealmEntity
            {
                Id = model.Id,
                Key = (HostRealmKey) model.Key,
                CompanyId = model.CompanyId,
                CompanyName = model.CompanyName,
                HttpDomain = model.HttpDomain,
                TcpDomain = model.TcpDomain,
                TcpPort = model.TcpPort,
                WebDomain = model.WebDomain,
                PrimaryColor = model.PrimaryColor,
                SecondColor = model.SecondColor,
                DomainStatus = model.DomainStatus,
                UseBackupServer = model.UseBackupServer
            };
        }
    }
}
