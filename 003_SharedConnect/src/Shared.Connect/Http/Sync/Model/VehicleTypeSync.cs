/*
 * Holds a byte-serialized vehicle type, listed in SyncDataResponse.VehicleTypes, with indices 0 to
 * 13.
 */
using Shared.Connect.SerializeByte;
using System;
using System.Collections.Generic;

namespace Shared.Connect.Http.Sync.Model
{

    public class VehicleTypeSync
    {
        [PropertyIndex(Index = 0)]
        public int VehicleTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public string NameVi { get; set; }

        /// <summary>
        /// This property is obsolete but still sits at index 2, so Seat through VehicleTypeJson
        /// keep indices 3 to 13.
        /// </summary>
        [PropertyIndex(Index = 2)]
        [Obsolete("Chuyển sang dùng trường NameLang. tích hợp đa ngôn ngữ")]
        public string NameEn { get; set; }

        [PropertyIndex(Index = 3)]
        public int Seat { get; set; }

        [PropertyIndex(Index = 4)]
        public string IconCode { get; set; }

        [PropertyIndex(Index = 5)]
        public int IconResc { get; set; }

        [PropertyIndex(Index = 6)]
        public string Description { get; set; }

        [PropertyIndex(Index = 7)]
        public int Type { get; set; }

        [PropertyIndex(Index = 8)]
        public int Orders { get; set; }

        /// <summary>
        /// ListChild is a list of ints that stays null until assigned, since no constructor creates
        /// it.
        /// </summary>
        [PropertyIndex(Index = 9)]
        public List<int> ListChild { get; set; }

        [PropertyIndex(Index = 10)]
        public bool IsShowPrice { get; set; }

        /// <summary>
        /// IcMarkerUrl, MarkerRotation, ListChild and NameEn have no counterpart in
        /// VehicleTypeSyncV7, which has IconCodeMap and ExtendJson instead.
        /// </summary>
        [PropertyIndex(Index = 11)]
        public string IcMarkerUrl { get; set; }

        [PropertyIndex(Index = 12)]
        public int MarkerRotation { get; set; }

        [PropertyIndex(Index = 13)]
        public string VehicleTypeJson { get; set; }
    }
}
