/*
 * Stores one remembered address with its coordinates, type and use count, and picks the name to
 * show for it.
 */
using System;
using Shared.Connect.Constant;
using Shared.Data.Interface;
using Shared.Business.Components.Search;

namespace Shared.Business.Storage.Bo
{
    public class AddressHistory : IRealmEntity, IAddressHistory
    {
        public int Id { get; set; }
        public string ServerId { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public string AddressName { get; set; }
        public float AddressLatitude { get; set; }
        public float AddressLongitude { get; set; }
        public string FormatAddress { get; set; }
        public AddressHistoryType AddressType { get; set; }
        public string AddressTypeName { get; set; }
        public int UsedCount { get; set; }
        public string CustomName { get; set; }


        /// <summary>
        /// Picks the label in order: a non-blank CustomName wins, then a non-blank AddressName, and
        /// otherwise FormatAddress, which may itself be null or blank.
        /// </summary>
        public string GetAddressName()
        {
            if (!string.IsNullOrWhiteSpace(CustomName))
                return CustomName;
            
            if (string.IsNullOrWhiteSpace(AddressName))
                return FormatAddress;
            
            return AddressName;
        }
    }
}
