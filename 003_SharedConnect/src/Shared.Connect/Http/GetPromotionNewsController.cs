/*
 * Sends phone, password and the current position to "GetPromotionNews" through HttpAction and
 * reads the reply as PromotionNewsResponse.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description:Danh sách tin tức giao hàng
    public class GetPromotionNewsController : HttpAction<PromotionNewsRequest, PromotionNewsResponse>
    {
        public override string GetMethodName()
        {
            return "GetPromotionNews";
        }
    }

    public class PromotionNewsRequest
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        /// <summary>
        /// The position travels as two floats at indexes 2 and 3. For a value such as 100.5, a
        /// float resolves steps of about 0.0000076 degrees.
        /// </summary>
        [PropertyIndex(Index = 2)]
        public float CurrentLocationLat { get; set; }

        [PropertyIndex(Index = 3)]
        public float CurrentLocationLong { get; set; }
    }
}
