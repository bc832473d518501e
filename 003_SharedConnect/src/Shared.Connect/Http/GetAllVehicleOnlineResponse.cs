/*
 * Carries the vehicles reported online, each with a plate, a latitude and longitude as
 * single-precision floats, and integer car type and status codes.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class GetAllVehicleOnlineResponse
    {
        [PropertyIndex(Index = 0)]
        public List<GetAllVehicleOnlineModel> VehicleOnline { get; set; }
    }
    public class GetAllVehicleOnlineModel
    {
        [PropertyIndex(Index = 0)]
        public string VehiclePlate { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits, so near 105 degrees the step between
        /// representable values is just under 0.00001.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 2)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 3)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 4)]
        public int Status { get; set; }
    }
}
