/*
 * Defines the OrderDataSync call. Its request names only a company. Its response returns lists of
 * weight tiers, payment types and goods types, plus one integer fee. The controller returns its
 * method name from a private constant rather than a literal. Each item class starts with an int Id
 * at index 0.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.OrderTrip
{
    public class OrderDataSyncController : Core.HttpAction<OrderDataSyncRequest, OrderDataSyncResponse> {
        private const string Method = "OrderDataSync";
        public override string GetMethodName()
        {
            return Method;
        }
    }
    
    public class OrderDataSyncRequest {
        [PropertyIndex(Index = 0)] public int CompanyId { get; set; }
    }
    
    public class OrderDataSyncResponse {
        [PropertyIndex(Index = 0)] public List<ShipWeightConfigItem> WeightTypes { get; set; }
        [PropertyIndex(Index = 1)] public List<ShipPaymentTypeItem> PaymentTypes { get; set; }
        [PropertyIndex(Index = 2)] public List<ShipGoodsTypeItem> GoodsTypes { get; set; }
        /// <summary>
        /// This is a single int outside the lists, not tied to any weight or goods item.
        /// </summary>
        [PropertyIndex(Index = 3)] public int MoneyTempFee { get; set; }
    }
    
    
    public class ShipWeightConfigItem
    {
        [PropertyIndex(Index = 0)] public int Id { get; set; }
        /// <summary>
        /// NetWeight is a float while Weight at index 2 is a string, so each tier holds both a
        /// numeric value and a separate text form.
        /// </summary>
        [PropertyIndex(Index = 1)] public float NetWeight { get; set; }
        [PropertyIndex(Index = 2)] public string Weight { get; set; }
        [PropertyIndex(Index = 3)] public int Surcharge { get; set; }
        [PropertyIndex(Index = 4)] public string Description { get; set; }
    }
    
    public class ShipPaymentTypeItem
    {
        [PropertyIndex(Index = 0)] public int Id { get; set; }
        [PropertyIndex(Index = 1)] public string PaymentType { get; set; }
        [PropertyIndex(Index = 2)] public string Description { get; set; }
    }

    public class ShipGoodsTypeItem
    {
        [PropertyIndex(Index = 0)] public int Id { get; set; }
        [PropertyIndex(Index = 1)] public string GoodsType { get; set; }
        [PropertyIndex(Index = 2)] public int Surcharge { get; set; }
        [PropertyIndex(Index = 3)] public string Description { get; set; }
    }
}
