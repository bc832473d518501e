/*
 * Opens a Realm with a schema version taken from DataConfigUtils.Version, keeps one cached
 * instance, and can dispose it and try to delete the Realm files.
 */
using Shared.Data.Interface;
using System;

namespace Shared.Data
{
    public class RealmConnection : IRealmConnection
    {
        private readonly Realms.RealmConfiguration _config;

        public RealmConnection()
        {
            // The version is cast to ulong because RealmConfiguration.SchemaVersion is unsigned.
            _config = new Realms.RealmConfiguration
            {
                SchemaVersion = (ulong)DataConfigUtils.Version
            };
        }

        private Realms.Realm _instance;

        public Realms.Realm Connection
        {
            get
            {
                // The first access opens the Realm, and later accesses return the same cached
                // instance until Destroy clears it.
                return _instance ?? (_instance = Realms.Realm.GetInstance(_config));
            }
        }

        public void Destroy()
        {
            using (var connection = Connection)
            {
                connection.Dispose();
                _instance = null;

                /*
                 * Tự động xóa khi không có thằng nào dùng nữa
                 */
                if (connection.IsClosed)
                {
                    try
                    {
                        Realms.Realm.DeleteRealm(_config);
                    }
                    catch (Exception)
                    {
                        // Vẫn còn thằng khác đang dùng, không xóa
                    }
                }
            }
        }
    }
}
