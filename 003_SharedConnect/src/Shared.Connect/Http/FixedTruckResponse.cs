/*
 * Carries a list of fixed trucks; each ties a truck id and a company id to a district, commune,
 * vehicle plate and phone at PropertyIndex positions 0 to 5.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class FixedTruckResponse
    {
        /// <summary>
        /// As in the other fixed-list wrappers, the list takes index 1 and no property takes index
        /// 0.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public List<FixedTruckParser> List { get; set; }
    }

    public class FixedTruckParser
    {
        [PropertyIndex(Index = 0)]
        public int FixedTruckId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 2)]
        public string District { get; set; }

        [PropertyIndex(Index = 3)]
        public string Commune { get; set; }

        [PropertyIndex(Index = 4)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 5)]
        public string Phone { get; set; }
    }
}
