/*
 * Wraps a list of PromotionCode items at PropertyIndex 0.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class PromotionResponse
    {
        [PropertyIndex(Index = 0)]
        public List<PromotionCode> Promotions { get; set; }
    }
}
