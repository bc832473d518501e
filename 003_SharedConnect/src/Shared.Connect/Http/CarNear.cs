/*
 * One vehicle entry inside CarNearResponse: a plate string, then latitude, longitude and direction
 * as floats, and an integer car type, at property indexes 0 to 4.
 */
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
    public class CarNear
    {
        [PropertyIndex(Index = 0)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 2)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 3)]
        public float Direction { get; set; }

        [PropertyIndex(Index = 4)]
        public int CarType { get; set; }

    }
}
