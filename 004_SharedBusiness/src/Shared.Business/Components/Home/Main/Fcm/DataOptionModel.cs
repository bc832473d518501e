/*
 * Carries the data fields of a push notification as a JSON-mapped model: driver and vehicle
 * details, links, a promotion code, a booking id, the notification type and payment details, each
 * bound to its JSON key by a JsonProperty attribute.
 */
using Newtonsoft.Json;
using Shared.Business.Config;
using System;

namespace Shared.Business.Components.Home.Main.Fcm
{
    public class DataOptionModel
    {
        [JsonProperty("vehiclePlate")]
        public string VehiclePlate { get; set; }

        [JsonProperty("privateCode")]
        public string PrivateCode { get; set; }

        [JsonProperty("driverName")]
        public string DriverName { get; set; }

        [JsonProperty("driverMobile")]
        public string DriverMobile { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("linkNotify")]
        public string LinkNotify { get; set; }

        [JsonProperty("linkImage")]
        public string LinkImage { get; set; }

        [JsonProperty("promotionCode")]
        public string PromotionCode { get; set; }

        [JsonProperty("bookId")]
        public string BookId { get; set; }

        /// <summary>
        /// Without a converter attribute, Newtonsoft reads this enum from either its integer value
        /// or its member name.
        /// </summary>
        [JsonProperty("type")]
        public NotificationType Type { get; set; }

        /// <summary>
        /// These last three keys start with a capital letter, unlike the ones above, and the JSON
        /// key "PaymentId" fills SenderPaymentId, so renaming the property leaves the key
        /// unchanged.
        /// </summary>
        [JsonProperty("SenderPayment")]
        public int SenderPayment { get; set; }

        [JsonProperty("PaymentId")]
        public int SenderPaymentId { get; set; }

        [JsonProperty("ShippingMark")]
        public string ShippingMark { get; set; }

    }
}
