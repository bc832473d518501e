/*
 * Keeps one order of a trip as a local IRealmEntity record: receiver details, goods type and
 * weight, chosen service and its fee, payment method and debt amounts, and the order's status,
 * group status and type within the trip. It points at its booking by both a local id and a booking
 * code. Money amounts are whole ints, while the weight value is a double.
 */
using System;
using Shared.Data.Interface;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Business.Storage.Bo
{
    public class OrderTrip : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }

        public string ShippingMark { get; set; }
        public int BookIdRealm { get; set; }
        public string BookCode { get; set; }
        public int GoodsPrice { get; set; }
        public string RecvFullName { get; set; }
        public string RecvPhone { get; set; }
        public int GoodsTypeId { get; set; }
        public string WeightName { get; set; }
        public string GoodsNote { get; set; }
        public PaymentGroupTypeEnum PaymentGroupType { get; set; }
        public int DebtMoney { get; set; }
        public int DebtMoneyFee { get; set; }
        public int PaymentMethod { get; set; }
        public string PaymentMethodName { get; set; }
        public string GoodsTypeName { get; set; }
        public int WeightId { get; set; }
        public string ApartmentNumber { get; set; }
        public int ServiceId { get; set; }
        public string ServiceName { get; set; }
        public int ServiceFee { get; set; }
        public double WeightValue { get; set; }
        public string OrderOption { get; set; }
        public int SenderPayment { get; set; }
        public OrderStatus Status { get; set; }
        public int ReturnGoodsFee { get; set; }
        public string DriverNote { get; set; }
        public OrderTypeByTrip OrderTypeByTrip { get; set; }
        /// <summary>
        /// StatusText is stored beside Status and is not derived from it here, so the two must be
        /// set together.
        /// </summary>
        public string StatusText { get; set; }
        public OrderGroupStatus GroupStatus { get; set; }
    }
}
