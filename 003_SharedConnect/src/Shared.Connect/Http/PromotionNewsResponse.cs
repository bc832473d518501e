/*
 * Carries a list of promotion news items, each with an id, English and Vietnamese versions of a
 * title, sapo and link, a creation time and a thumbnail string.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class PromotionNewsResponse
    {
        [PropertyIndex(Index = 0)]
        public List<PromotionNews> PromotionNewLst { get; set; }
    }

    public class PromotionNews
    {
        [PropertyIndex(Index = 0)]
        public int PromotionNewId { get; set; }

        /// <summary>
        /// English fields sit at odd indexes 1, 3 and 5, and their Vietnamese counterparts at 2, 4
        /// and 6.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public string TitleEn { get; set; }

        [PropertyIndex(Index = 2)]
        public string TitleVi { get; set; }

        [PropertyIndex(Index = 3)]
        public string SapoEn { get; set; }

        [PropertyIndex(Index = 4)]
        public string SapoVi { get; set; }

        [PropertyIndex(Index = 5)]
        public string LinkEn { get; set; }

        [PropertyIndex(Index = 6)]
        public string LinkVi { get; set; }

        /// <summary>
        /// The time is only a 64-bit number here, and this type fixes no unit or epoch for it.
        /// </summary>
        [PropertyIndex(Index = 7)]
        public long CreatedTime { get; set; }

        [PropertyIndex(Index = 8)]
        public string Thumb { get; set; }
    }
}
