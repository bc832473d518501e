/*
 * Declares a generic key, description and value model, and the company and connection-settings
 * types that GetAllCompanyResponse lists.
 */
namespace Shared.Business.ZDeveloper
{
    public class DescriptionModel<T>
    {
        public string Key { get; set; }
        public string Description { get; set; }
        public T Value { get; set; }
    }
}

namespace Shared.Business.ZDeveloper.Domain
{
    public class GateWayCustomerConfig
    {
        public string TcpDomain { get; set; }
        public int TcpPort { get; set; }
        public string HttpDomain { get; set; }
        public string WebDomain { get; set; }
        public string PrimaryColor { get; set; }
        public string AndroidPackage { get; set; }
        public string IOSPackage { get; set; }
    }

    public class GateWayPartnerCompany
    {
        public string CompanyName { get; set; }
        /// <summary>
        /// Starts as an empty config, so a newly created company has a non-null CustomerConfig
        /// until another value is assigned.
        /// </summary>
        public GateWayCustomerConfig CustomerConfig { get; set; } = new GateWayCustomerConfig();
    }
}
