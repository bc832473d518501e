/*
 * Reply to RealTimeCarInfo4Controller: a short count at index 0 and the CarNear entries at index
 * 1.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class CarNearResponse
    {
        [PropertyIndex(Index = 0)]
        public short CountNearestCar { get; set; }

        [PropertyIndex(Index = 1)]
        public List<CarNear> CarNears { get; set; }
    } 
}
