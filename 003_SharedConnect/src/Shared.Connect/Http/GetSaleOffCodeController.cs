/*
 * Requests discount codes for a customer. PromotionRequest sends credentials, origin and
 * destination coordinates, a distance, a highlight flag and a sort type to "GetSaleOffCode", and
 * the reply is read as PromotionResponse.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Request mã ưu đãi cho khách hàng
    public class GetSaleOffCodeController : HttpAction<PromotionRequest, PromotionResponse>
    {
        public override string GetMethodName()
        {
            return "GetSaleOffCode";
        }
    }

    public class PromotionRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public float CoordinateLat { get; set; }

        [PropertyIndex(Index = 3)]
        public float CoordinateLong { get; set; }

        [PropertyIndex(Index = 4)]
        public float ToCoordinateLat { get; set; }

        [PropertyIndex(Index = 5)]
        public float ToCoordinateLong { get; set; }

        /// <summary>
        /// Distance is an int while the coordinates are floats, so a fractional distance must be
        /// rounded or truncated before it is set.
        /// </summary>
        [PropertyIndex(Index = 6)]
        public int Distance { get; set; }

        [PropertyIndex(Index = 7)]
        public bool HighLight { get; set; }

        /// <summary>
        /// SortType is a byte, so only values 0 to 255 fit.
        /// </summary>
        [PropertyIndex(Index = 8)]
        public byte SortType { get; set; }
    }
}
