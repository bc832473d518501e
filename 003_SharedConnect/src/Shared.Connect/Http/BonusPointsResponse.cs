/*
 * Bonus-point result: the current balance, then a list of BonusPointModel entries. A List property
 * is encoded as an element count followed by its items.
 */
using System.Collections.Generic;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BonusPointsResponse
    {
        /// <summary>
        /// CurrentPoints
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int CurrentPoints { get; set; }

        /// <summary>
        /// BonusPointDetails
        /// </summary>
        [PropertyIndex(Index = 1)]
        public List<BonusPointModel> BonusPointDetails { get; set; }
    }
}
