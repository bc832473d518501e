/*
 * Holds one bonus-point record as ten settable properties with no logic of their own. Each
 * property is tagged with PropertyIndex values 0 through 9 in declaration order. Any code that
 * reads the attribute sees those numbers, so renumbering or inserting a property changes that
 * mapping for every reader.
 */
using Shared.Connect;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BonusPointModel
    {
        [PropertyIndex(Index = 0)]
        public int BonusPointId { get; set; }
        [PropertyIndex(Index = 1)]
        public string Username { get; set; }
        [PropertyIndex(Index = 2)]
        public string BookId { get; set; }
        [PropertyIndex(Index = 3)]
        public long SentTime { get; set; }
        [PropertyIndex(Index = 4)]
        public string FromAddress { get; set; }
        [PropertyIndex(Index = 5)]
        public string ToAddress { get; set; }
        [PropertyIndex(Index = 6)]
        public int BonusPoint { get; set; }
        [PropertyIndex(Index = 7)]
        public RewardType RewardType { get; set; }
        [PropertyIndex(Index = 8)]
        public string Description { get; set; }
        [PropertyIndex(Index = 9)]
        public int NewPoint { get; set; }
    }
}
