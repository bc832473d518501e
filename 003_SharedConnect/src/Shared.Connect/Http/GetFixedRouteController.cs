/*
 * Sends company, landmark and route ids at PropertyIndex 0 to 2 to the "GetFixedRoute" method
 * through HttpAction and reads FixedRouteResponse, in the same shape as the fixed car and truck
 * calls.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Danh sách tuyến cố định đăng ký trong ngày
    public class GetFixedRouteController: HttpAction<FixedRouteRequest, FixedRouteResponse>
    {
        public override string GetMethodName()
        {
            return "GetFixedRoute";
        }
    }

    public class FixedRouteRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public int LandmarkId { get; set; }

        [PropertyIndex(Index = 2)]
        public int RouteId { get; set; }
    }
}
