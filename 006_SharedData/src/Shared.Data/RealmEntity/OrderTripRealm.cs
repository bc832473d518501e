/*
 * Defines a Realm-persisted record of an order on a trip. It is a flat set of scalar columns with
 * no relationships or methods, so the code that fills or reads it lives elsewhere. Every property
 * opts out of PropertyChanged weaving, which leaves change notification to the Realm base class.
 */
namespace Shared.Data.RealmEntity
{
    using System;
    using Realms;
    using Shared.Data.Interface;

    /// <summary>
    /// Preserve with AllMembers keeps the linker from stripping any property, since Realm reaches
    /// the persisted properties through its own schema rather than direct calls.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class OrderTripRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm enforces a unique primary key, so adding a second object with an existing Id fails
        /// unless it is added as an update.
        /// </summary>
        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a missing date is stored as null rather than a default value; UpdateDate
        /// follows the same rule.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        [PropertyChanged.DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        [PropertyChanged.DoNotNotify]
        public string ShippingMark { get; set; }

        /// <summary>
        /// Non-nullable int columns such as this one hold 0 when unset, so 0 cannot be told apart
        /// from a missing value.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public int BookId { get; set; }

        [PropertyChanged.DoNotNotify]
        public int Price { get; set; }

        [PropertyChanged.DoNotNotify]
        public string ToName { get; set; }

        [PropertyChanged.DoNotNotify]
        public string ToPhone { get; set; }

        [PropertyChanged.DoNotNotify]
        public int GoodsTypeId { get; set; }

        [PropertyChanged.DoNotNotify]
        public string WeightName { get; set; }

        [PropertyChanged.DoNotNotify]
        public string GoodsNote { get; set; }

        [PropertyChanged.DoNotNotify]
        public int GoodsMoney { get; set; }

        [PropertyChanged.DoNotNotify]
        public int DebtMoney { get; set; }

        [PropertyChanged.DoNotNotify]
        public int DebtMoneyFee { get; set; }

        [PropertyChanged.DoNotNotify]
        public int PaymentMethod { get; set; }

        [PropertyChanged.DoNotNotify]
        public string PaymentMethodName { get; set; }

        [PropertyChanged.DoNotNotify]
        public string GoodsTypeName { get; set; }

        [PropertyChanged.DoNotNotify]
        public int WeightId { get; set; }

        [PropertyChanged.DoNotNotify]
        public string ApartmentNumber { get; set; }

        [PropertyChanged.DoNotNotify]
        public int ServiceId { get; set; }

        [PropertyChanged.DoNotNotify]
        public string ServiceName { get; set; }

        [PropertyChanged.DoNotNotify]
        public int ServiceValue { get; set; }

        /// <summary>
        /// WeightValue is the only floating-point column, while every other numeric column holds
        /// whole numbers.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public double WeightValue { get; set; }

        [PropertyChanged.DoNotNotify]
        public string OrderOption { get; set; }

        [PropertyChanged.DoNotNotify]
        public int SenderPayment { get; set; }

        [PropertyChanged.DoNotNotify]
        public int OrderStatus { get; set; }

        [PropertyChanged.DoNotNotify]
        public int ReturnGoodsFee { get; set; }

        [PropertyChanged.DoNotNotify]
        public string DriverNote { get; set; }

        [PropertyChanged.DoNotNotify]
        public int OrderTypeByTrip { get; set; }

        [PropertyChanged.DoNotNotify]
        public string StatusText { get; set; }

        [PropertyChanged.DoNotNotify]
        public int GroupStatus { get; set; }
    }
}
