namespace Shared.Connect.Http.Sync.Model
{
    public enum PriceCode
    {
        /// <summary>
        /// xài để đồng bộ package /old v3 
        /// </summary>
        PriceDefault = 0,

        /// <summary>
        /// xài để đồng bộ /old v3
        /// </summary>
        PriceOpen = 1,

        /// <summary>
        /// xài để đồng bộ /old v3
        /// </summary>
        PriceLevelOne = 2,

        /// <summary>
        /// xài để đồng bộ /old v3
        /// </summary>
        PriceLevelTwo = 3,

        /// <summary>
        /// xài để đồng bộ /old v3
        /// </summary>
        PriceReturn = 4,
    }
}
