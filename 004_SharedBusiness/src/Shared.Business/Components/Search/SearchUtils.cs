/*
 * Address-search helpers. They map each favorite kind (home, work, school) to its display model,
 * convert address-history entries and favorite choices into search types, and merge a resolved
 * place into the address being shown. The property builds a fresh dictionary on every read, so a
 * caller that edits one of its models does not change what the next caller gets.
 */
using System.Collections.Generic;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Resources;

namespace Shared.Business.Components.Search
{
    public static class SearchUtils
    {
        public static Dictionary<AddressHistoryType, FavoriteAddressModel> AddressTypeNameDic => new Dictionary<AddressHistoryType, FavoriteAddressModel>
        {
            { AddressHistoryType.HOME, new FavoriteAddressModel{ AddressTypeName = Strings.SearchAddressHome, FavoriteSearch = FavoriteSearch.Home, AddressHistoryType=AddressHistoryType.HOME, Icon = "\uF015"} },
            { AddressHistoryType.WORK, new FavoriteAddressModel{ AddressTypeName = Strings.SearchAddressWorking, FavoriteSearch = FavoriteSearch.Work, AddressHistoryType=AddressHistoryType.WORK, Icon = "\uF1AD"} },
            { AddressHistoryType.SCHOOL, new FavoriteAddressModel{ AddressTypeName = Strings.SearchAddressSchool, FavoriteSearch = FavoriteSearch.School, AddressHistoryType=AddressHistoryType.SCHOOL, Icon = "\uF549"} }
        };
        /// <summary>
        /// Returns null for a null entry; otherwise copies the custom name, coordinates, name and
        /// formatted address into a new BaAddress.
        /// </summary>
        public static BaAddress ConvertAddress(this AddressHistory history)
        {
            if (history == null)
            {
                return null;
            }

            return new BaAddress()
            {
                CustomName = history.CustomName,
                Lat = history.AddressLatitude,
                Lng = history.AddressLongitude,
                Name = history.AddressName,
                FormattedAddress = history.FormatAddress,
            };
        }
        /// <summary>
        /// Only Home, Work and School have their own history type; every other favorite value falls
        /// back to OTHERS.
        /// </summary>
        public static AddressHistoryType ToAddressHistoryType(this FavoriteSearch favorite)
        {
            switch (favorite)
            {
                case FavoriteSearch.Home:
                    return AddressHistoryType.HOME;
                case FavoriteSearch.Work:
                    return AddressHistoryType.WORK;
                case FavoriteSearch.School:
                    return AddressHistoryType.SCHOOL;
                default:
                    return AddressHistoryType.OTHERS;
            }
        }
        /// <summary>
        /// Updates address in place and returns that same object, so the caller's reference
        /// reflects the change. When newAddress is null the address comes back untouched; otherwise
        /// address must not be null.
        /// </summary>
        public static BaAddress AssignToView(BaAddress address, BaAddress newAddress, bool isFoundAdds)
        {
            if (newAddress == null) return address;
            address.Lat = newAddress.Lat;
            address.Lng = newAddress.Lng;
            address.AutoCompleteAddress = address.FormattedAddress;
            address.PlaceAddress = newAddress.FormattedAddress;
            // When isFoundAdds is false, the name and formatted address are replaced as well. The
            // name becomes KindName only if KindName is non-blank and the GET_BY_SEARCHSTR setting
            // is true (false by default). Otherwise it is newAddress.Name.
            if (!isFoundAdds)
            {
                address.Name = (!string.IsNullOrWhiteSpace(address.KindName) && Config.ConfigParam.GetBoolean("GET_BY_SEARCHSTR", false))
                        ? address.KindName
                        : newAddress.Name;
				address.FormattedAddress = newAddress.FormattedAddress;
            }
            return address;
        }

    }
}
