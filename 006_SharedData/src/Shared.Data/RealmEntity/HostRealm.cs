/*
 * Declares a Realm-stored record of host settings: TCP domain and port, HTTP and web domains,
 * company and app names, two colour strings and a backup-server flag.
 */
using System;
using Shared.Data.Interface;
using Realms;

namespace Shared.Data.RealmEntity
{
    public class HostRealm : RealmObject , IRealmEntity
    {
        /// <summary>
        /// Realm holds one object per Id; adding an existing Id replaces it only when added with
        /// update, otherwise the add throws.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        public int DomainStatus { get; set; }

        public int Key { get; set; }
        public int CompanyId { get; set; }
        public string TcpDomain { get; set; }
        public int TcpPort { get; set; }
        public string HttpDomain { get; set; }
        public string WebDomain { get; set; }
        public string CompanyName { get; set; }
        public string PrimaryColor { get; set; }
        public string SecondColor { get; set; }
        public string AppName { get; set; }

				public bool UseBackupServer { get; set; }
    }
}
