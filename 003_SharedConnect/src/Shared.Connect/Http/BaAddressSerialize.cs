/*
 * Holds one address: a short house number plus road, commune, district and province names, tagged
 * with PropertyIndex positions 0 to 4 in that order.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BaAddressSerialize
    {
        [PropertyIndex(Index = 0)]
        public short Number { get; set; }


        [PropertyIndex(Index = 1)]
        public string RoadName { get; set; }


        [PropertyIndex(Index = 2)]
        public string CommueName { get; set; }


        [PropertyIndex(Index = 3)]
        public string District { get; set; }


        [PropertyIndex(Index = 4)]
        public string Province { get; set; }
    }
}
