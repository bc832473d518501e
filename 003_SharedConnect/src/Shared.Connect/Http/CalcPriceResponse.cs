using System.Collections.Generic;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CalcPriceResponse
    {
        /// <summary>
        /// Quãng đường (mét)
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int Distance { get; set; }

        /// <summary>
        /// Thời gian ước tính (giây)
        /// </summary>
        [PropertyIndex(Index = 1)]
        public int Duration { get; set; }

        /// <summary>
        /// Đường đi
        /// </summary>
        [PropertyIndex(Index = 2)]
        public string Polyline { get; set; }

        /// <summary>
        /// Giá dao động từ bao nhiêu
        /// </summary>
        [PropertyIndex(Index = 3)]
        public int PriceMin { get; set; }

        /// <summary>
        /// Giá dao động đến bao nhiêu
        /// </summary>
        [PropertyIndex(Index = 4)]
        public int PriceMax { get; set; }

        /// <summary>
        /// Danh sách các loại xe và giá tương ứng
        /// </summary>
        [PropertyIndex(Index = 5)]
        public List<VehicleWithPrice> ChildPrices { get; set; }

        /// <summary>
        /// Giá trả về
        /// 1. giá cả SAP XẾP
        /// 2. giá cả MẶC ĐỊNH
        /// 3. giá cả cũ EBOOK/EDRIVER
        /// </summary>
        [PropertyIndex(Index = 6)]
        public byte PriceType { get; set; }
    }
}
