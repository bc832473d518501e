/*
 * Holds a stored company record with contact, location and type data. Its helpers pick a display
 * name, a group name and an icon, falling back from CompanyOption values to the company's own
 * fields. CompanyOption is created empty on first read, so the helpers read its fields directly.
 * The class also acts as an equality comparer that treats companies with the same CompanyKey as
 * equal.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Resources;
using Shared.Business.Storage.Constant;
using Shared.Core.Utilities;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class Company : IRealmEntity, IEqualityComparer<Company>
    {
        private CompanyOption _companyOption;

        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        public string Name { get; set; }

        public string Reputation { get; set; }

        public string Phone { get; set; }

        public string Logo { get; set; }

        public int ProvinceId { get; set; }
        
        public string Address { get; set; }

        public int ParentId { get; set; }

        public int CompanyKey { get; set; }

        public float Lat { get; set; }

        public float Lng { get; set; }

        public string TaxiType { get; set; }

        public int XnCode { get; set; }

        public CompanyOption CompanyOption
        {
            // The getter lazily creates an empty CompanyOption when the field is null. Assigning
            // null only lasts until the next read.
            get => _companyOption ?? (_companyOption = new CompanyOption());
            set => _companyOption = value;
        }

        public CompanyType CompanyType { get; set; }

        /// <summary>
        /// Picks the icon in order: CompanyOption.LogoLink if Utils.IsValidImagePath accepts it,
        /// then Logo under the same test, and otherwise the bundled Images.IcCallCompanyLogo.
        /// </summary>
        public string GetIconSource()
        {
            if (CompanyOption == null) return Images.IcCallCompanyLogo;
            if (Utils.IsValidImagePath(CompanyOption.LogoLink)) return CompanyOption.LogoLink;
            if (Utils.IsValidImagePath(Logo)) return Logo;
            return Images.IcCallCompanyLogo;
        }

        /// <summary>
        /// Falls back in order: a non-blank DisplayName, then a non-blank Reputation, then
        /// GetGroupName. For example, with DisplayName, Reputation and GroupName all blank, the
        /// result is Name.
        /// </summary>
        public string GetDisplayName()
        {
            if (!string.IsNullOrWhiteSpace(CompanyOption.DisplayName))
                return CompanyOption.DisplayName;

            if (string.IsNullOrWhiteSpace(Reputation))
                return GetGroupName();

            return Reputation;
        }

        public string GetGroupName()
        {
            if (string.IsNullOrWhiteSpace(CompanyOption.GroupName))
                return Name;

            return CompanyOption.GroupName;
        }

        /// <summary>
        /// A ParentId of zero marks a top-level company.
        /// </summary>
        public bool IsParent()
        {
            return ParentId == 0;
        }

        /// <summary>
        /// Once both values are non-null and of the same runtime type, only CompanyKey is compared.
        /// This matches GetHashCode, as hashed collections require.
        /// </summary>
        public bool Equals(Company x, Company y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;
            if (x.GetType() != y.GetType()) return false;
            return x.CompanyKey == y.CompanyKey;
        }

        /// <summary>
        /// Returns CompanyKey unchanged, so equal keys give equal hashes. A null obj throws.
        /// </summary>
        public int GetHashCode(Company obj)
        {
            return obj.CompanyKey;
        }
    }
}
