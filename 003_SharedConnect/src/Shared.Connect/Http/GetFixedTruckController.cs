/*
 * Follows the fixed route pattern with TruckId in the third slot: the request goes to
 * "GetFixedTruck" through HttpAction, and the reply is read as FixedTruckResponse.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Danh sách xe tải đăng ký trong ngày
    public class GetFixedTruckController: HttpAction<FixedTruckRequest, FixedTruckResponse>
    {
        public override string GetMethodName()
        {
            return "GetFixedTruck";
        }
    }

    public class FixedTruckRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public int LandmarkId { get; set; }

        [PropertyIndex(Index = 2)]
        public int TruckId { get; set; }
    }
}
