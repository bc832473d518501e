/*
 * Paged query for a user's bonus-point history: Username, then Page and PageSize as integers,
 * numbered 0 to 2 for the SerializeByte format.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BonusPointsRequest
    {
        /// <summary>
        /// Username
        /// </summary>
        [PropertyIndex(Index = 0)]
        public string Username { get; set; }

        /// <summary>
        /// Page
        /// </summary>
        [PropertyIndex(Index = 1)]
        public int Page { get; set; }

        /// <summary>
        /// PageSize
        /// </summary>
        [PropertyIndex(Index = 2)]
        public int PageSize { get; set; }
    }
}
