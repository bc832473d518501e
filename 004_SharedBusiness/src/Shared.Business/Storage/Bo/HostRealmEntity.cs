/*
 * Stores a host configuration tagged with a HostRealmKey as a local record: a company's TCP domain
 * and port, HTTP and web domains, company and app names, and two theme colours. It also keeps a
 * domain status and a flag for using a backup server.
 */
using System;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class HostRealmEntity : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public HostRealmKey Key { get; set; }
        public int DomainStatus { get; set; }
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
