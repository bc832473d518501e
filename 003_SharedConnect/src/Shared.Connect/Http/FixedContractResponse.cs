/*
 * Carries a list of fixed-car entries; each pairs a car id and a company id with a vehicle plate
 * and a phone number at PropertyIndex positions 0 to 3.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class FixedContractResponse
    {
        /// <summary>
        /// The list takes index 1, and no property in this wrapper takes index 0.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public List<FixedCarMsg> List { get; set; }
    }

    public class FixedCarMsg
    {
        [PropertyIndex(Index = 0)]
        public int FixedCarId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 2)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 3)]
        public string PhoneNumber { get; set; }
    }
}
