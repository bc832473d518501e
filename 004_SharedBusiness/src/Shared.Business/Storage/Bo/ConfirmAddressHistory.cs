/*
 * Stores a confirmed address as a local IRealmEntity record with its float coordinates, display
 * name, formatted text and a server id kept as a string.
 */
using System;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class ConfirmAddressHistory : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public float AddressLatitude { get; set; }
        public float AddressLongitude { get; set; }
        public string AddressName { get; set; }
        public string FormatAddress { get; set; }
        public string ServerId { get; set; }
    }
}
