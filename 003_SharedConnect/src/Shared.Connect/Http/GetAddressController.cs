/*
 * Requests an address for a coordinate pair: the HttpAction base sends BaGeocodingRequest under
 * the method name "GetAddress", and the reply is read as BaAddressSerialize.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Lấy ra số nhà, quốc lộ bằng tọa độ
    public class GetAddressController : HttpAction<BaGeocodingRequest, BaAddressSerialize>
    {
        public override string GetMethodName()
        {
            return "GetAddress";
        }
    }

    public class BaGeocodingRequest
    {
        [PropertyIndex(Index = 0)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lng { get; set; }
    }
}
