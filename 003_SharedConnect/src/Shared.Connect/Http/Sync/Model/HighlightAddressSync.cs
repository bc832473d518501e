/*
 * Holds byte-serialized highlight addresses. HighlightAddressSync uses indices 0 to 7,
 * HighlightAddressSyncV2 extends it with 8 to 10, and HighlightGroup is the nested group type used
 * by V2.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class HighlightAddressSync
    {
        [PropertyIndex(Index = 0)]
        public int Id { get; set; }

        [PropertyIndex(Index = 1)]
        public string Name { get; set; }

        [PropertyIndex(Index = 2)]
        public string Address { get; set; }

        [PropertyIndex(Index = 3)]
        public string Description { get; set; }

        [PropertyIndex(Index = 4)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 5)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 6)]
        public int SaleOff { get; set; }

        [PropertyIndex(Index = 7)]
        public string ImageLink { get; set; }
    }

    /// <summary>
    /// Starts at index 8, right after the base class's 7, so base and derived indices do not
    /// overlap. A base property placed at 8 would collide with Sort.
    /// </summary>
    public class HighlightAddressSyncV2 : HighlightAddressSync
    {
        [PropertyIndex(Index = 8)]
        public int Sort { get; set; }

        [PropertyIndex(Index = 9)]
        public HighlightGroup Group { get; set; }

        [PropertyIndex(Index = 10)]
        public string ExtendJson { get; set; }
    }

    /// <summary>
    /// The indices here start at 1, not at 0 as in the other classes.
    /// </summary>
    public class HighlightGroup
    {
        [PropertyIndex(Index = 1)]
        public int GroupId { get; set; }

        [PropertyIndex(Index = 2)]
        public string GroupName { get; set; }

        [PropertyIndex(Index = 3)]
        public int Sort { get; set; }
    }
}
