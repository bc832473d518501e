/*
 * Asks "GetFixedCar" for entries by company, landmark and car id at PropertyIndex 0 to 2. The
 * class is named GetFixedContractController and its types FixedContract, so only the method string
 * matches the file name.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Danh sách xe hĐộng đăng ký trong ngày
    public class GetFixedContractController: HttpAction<FixedContractRequest, FixedContractResponse>
    {
        public override string GetMethodName()
        {
            return "GetFixedCar";
        }
    }

    public class FixedContractRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public int LandmarkId { get; set; }

        [PropertyIndex(Index = 2)]
        public int FixedCarId { get; set; }
    }
}
