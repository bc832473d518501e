/*
 * Holds a saved address as it is read from and written to JSON, and converts between two
 * address-type enums. AddressTypeV2 goes over the wire, while AddressHistoryType is kept only in
 * memory. The two static switches mirror each other, so the five listed values round-trip, and
 * anything else falls to History.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Http
{
    public class FavoriteAddress
    {
        #region PROPERTY
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("CustomName")]
        public string CustomName { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }

        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("AddressType")]
        public AddressTypeV2 AddressType { get; set; }

        /// <summary>
        /// JsonIgnore keeps this out of serialization, so after deserialization it holds the enum
        /// default until something sets it, for instance from AddressType via
        /// ConvertToAddressHistoryType.
        /// </summary>
        [JsonIgnore]
        public AddressHistoryType AddressHistoryType { get; set; }

        #endregion
    }

    public static class FavouriteLocationUtils
    {
        public static AddressHistoryType ConvertToAddressHistoryType(AddressTypeV2 type)
        {
            // Only two cases change wording: Favourite becomes Favorite and Office becomes Work.
            // For example, Office maps to Work here, and Work maps back to Office in the reverse
            // method.
            switch (type)
            {
                case AddressTypeV2.History:
                    return AddressHistoryType.History;
                case AddressTypeV2.Favourite:
                    return AddressHistoryType.Favorite;
                case AddressTypeV2.Home:
                    return AddressHistoryType.Home;
                case AddressTypeV2.Office:
                    return AddressHistoryType.Work;
                case AddressTypeV2.School:
                    return AddressHistoryType.School;
                // Any unlisted value, including an out-of-range integer cast to the enum, maps to
                // History rather than throwing.
                default:
                    return AddressHistoryType.History;
            }
        }

        public static AddressTypeV2 ConvertToAddressTypeV2(AddressHistoryType type)
        {
            switch (type)
            {
                case AddressHistoryType.History:
                    return AddressTypeV2.History;
                case AddressHistoryType.Favorite:
                    return AddressTypeV2.Favourite;
                case AddressHistoryType.Home:
                    return AddressTypeV2.Home;
                case AddressHistoryType.Work:
                    return AddressTypeV2.Office;
                case AddressHistoryType.School:
                    return AddressTypeV2.School;
                default:
                    // The reverse default also lands on History, so an unknown value never
                    // round-trips to itself.
                    return AddressTypeV2.History;
            }
        }
    }

}
