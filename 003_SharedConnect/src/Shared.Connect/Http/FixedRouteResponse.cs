/*
 * Carries a list of fixed routes; each ties a route id and a company id to a route name, vehicle
 * plate, outbound and return departure times and a phone at PropertyIndex positions 0 to 6.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class FixedRouteResponse
    {
        [PropertyIndex(Index = 1)]
        public List<FixedRouteParser> List { get; set; }
    }

    public class FixedRouteParser
    {
        [PropertyIndex(Index = 0)]
        public int FixedRouteId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 2)]
        public string RouteName { get; set; }

        [PropertyIndex(Index = 3)]
        public string VehiclePlate { get; set; }

        /// <summary>
        /// Both departure times are plain strings, so this type neither parses nor checks their
        /// format.
        /// </summary>
        [PropertyIndex(Index = 4)]
        public string StartDepartureTime { get; set; }

        [PropertyIndex(Index = 5)]
        public string ReturnDepartureTime { get; set; }

        [PropertyIndex(Index = 6)]
        public string Phone { get; set; }
    }
}
