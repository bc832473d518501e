/*
 * Returns a point balance, tagged PropertyIndex 0 through 6. It holds the current points, content
 * text, an exchange point and money pair, a double Ratio, a list of PointToMoneyModel entries and
 * a MinimumPoint.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class GetExchangePointInfoResponse
    {
        [PropertyIndex(Index = 0)]
        public int CurrentPoints { get; set; }

        [PropertyIndex(Index = 1)]
        public string Content { get; set; }

        [PropertyIndex(Index = 2)]
        public int ExchangePoint { get; set; }

        [PropertyIndex(Index = 3)]
        public int ExchangeMoney { get; set; }

        [PropertyIndex(Index = 4)]
        public double Ratio { get; set; }

        [PropertyIndex(Index = 5)]
        public List<PointToMoneyModel> PointToMoneys { get; set; }

        [PropertyIndex(Index = 6)]
        public int MinimumPoint { get; set; }
    }
    /// <summary>
    /// Pairs one integer point amount with an integer money amount, at PropertyIndex 0 and 1.
    /// </summary>
    public class PointToMoneyModel
    {
        [PropertyIndex(Index = 0)]
        public int Point { get; set; }

        [PropertyIndex(Index = 1)]
        public int Money { get; set; }
    }
}
