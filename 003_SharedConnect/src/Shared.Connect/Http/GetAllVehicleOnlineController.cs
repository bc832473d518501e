/*
 * Sends a company id to the "GetAllVehicleOnline" method through HttpAction and reads the result
 * as GetAllVehicleOnlineResponse. The request's only field sits at PropertyIndex 0.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class GetAllVehicleOnlineController : HttpAction<GetAllVehicleOnlineRequest, GetAllVehicleOnlineResponse>
    {
        public override string GetMethodName()
        {
            return "GetAllVehicleOnline";
        }
    }

    public class GetAllVehicleOnlineRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }
    }
}
