/*
 * Compares companies by the GroupName in their options, so sets and LINQ distinct treat companies
 * with equal group names as one. A company with null options never equals a different instance,
 * and blank or missing group names all hash to 0.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;

namespace Shared.Business.Storage.Bo
{
    public class CompanyCompareByGroupName : IEqualityComparer<Company>
    {
        public bool Equals(Company x, Company y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;

            if (x.GetType() != y.GetType()) return false;
            if (x.CompanyOption == null) return false;
            if (y.CompanyOption == null) return false;

            return x.CompanyOption.GroupName == y.CompanyOption.GroupName;
        }

        public int GetHashCode(Company obj)
        {
            return string.IsNullOrWhiteSpace(obj.CompanyOption?.GroupName) ? 0 : obj.CompanyOption.GroupName.GetHashCode();
        }
    }
}
