/*
 * Holds a byte-serialized company record, listed in SyncDataResponse.Companies. Each property
 * carries a PropertyIndex from Shared.Connect.SerializeByte, and the indices here run from 0 to 12
 * without gaps.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class CompanySync
    {
        /// <summary>
        /// Each index in this class is used only once. Giving a new property the next free index,
        /// 13, keeps them distinct.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public string Name { get; set; }

        [PropertyIndex(Index = 1)]
        public string Reputation { get; set; }

        [PropertyIndex(Index = 2)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 3)]
        public string Logo { get; set; }

        /// <summary>
        /// ProvinceId, Reputation and TaxiType have no counterpart in CompanySyncV7.
        /// </summary>
        [PropertyIndex(Index = 4)]
        public int ProvinceId { get; set; }

        [PropertyIndex(Index = 5)]
        public string Address { get; set; }

        [PropertyIndex(Index = 6)]
        public int ParentId { get; set; }

        [PropertyIndex(Index = 7)]
        public int CompanyKey { get; set; }

        [PropertyIndex(Index = 8)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 9)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 10)]
        public string TaxiType { get; set; }

        [PropertyIndex(Index = 11)]
        public int XnCode { get; set; }

        [PropertyIndex(Index = 12)]
        public string CompanyJson { get; set; }
    }
}
