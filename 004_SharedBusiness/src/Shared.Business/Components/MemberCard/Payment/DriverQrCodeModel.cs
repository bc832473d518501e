/*
 * Describes the data read from a driver's QR code for card payment. Each property has an explicit
 * JSON key equal to its name, so renaming a property does not change the key it reads.
 */
using Shared.Connect.Constant;
using Shared.Connect.Controller.App40806;
using Newtonsoft.Json;
using System;

namespace Shared.Business.Components.MemberCard.Payment
{
    /// <summary>
    /// The payment page uses Action to choose the request type. Both requests send QrSource, and
    /// only the pay-and-create request sends TotalMoney.
    /// </summary>
    public class DriverQrCodeModel
    {
         /// <summary>
        /// BookId
        /// </summary>
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        /// <summary>
        /// TotalMoney
        /// </summary>
        [JsonProperty("TotalMoney")]
        public double TotalMoney { get; set; }
        
        /// <summary>
        /// IsStaxi
        /// </summary>
        [JsonProperty("IsStaxi")]
        public bool IsStaxi { get; set; }
        
        /// <summary>
        /// TripTime
        /// </summary>
        [JsonProperty("TripTime")]
        public long TripTime { get; set; }
        
        /// <summary>
        /// QrSource
        /// </summary>
        [JsonProperty("QrSource")]
        public QrcodeSourceGenerator QrSource { get; set; }

        /// <summary>
        /// DriverQrCodeAction
        /// </summary>
        [JsonProperty("Action")]
        public DriverQrCodeAction Action { get; set; }
    }
}
