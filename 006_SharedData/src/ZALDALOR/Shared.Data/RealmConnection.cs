using Shared.Data.Interface;
using System;

namespace Shared.Data
{
    public class RealmConnection : IRealmConnection
    {
        private readonly Realms.RealmConfiguration _config;

        public RealmConnection()
        {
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
                return _instance ?? (_instance = Realms.Realm.GetInstance(_config));
            }
        }

        public void Destroy()
        {
            using (var connection = Connection)
            {
                connection.Dispose();

                /*
                 * Tự động xóa khi không có thằng nào dùng nữa
                 */
                if (connection.IsClosed)
                {
                    Realms.Realm.DeleteRealm(_config);
                    _instance = null;
                }
            }
        }
    }
}
