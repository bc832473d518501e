/*
 * Persists order-trip records and converts between OrderTrip models and OrderTripRealm records.
 * Reads either return raw records or map them through DataToModel. Removals select records by book
 * id, by OrderTypeByTrip or by matching schedule orders, and call RemoveRange only when something
 * matched. Insert, Update and UpdateOrInsert are extension methods that pass the repository the
 * model together with a factory that builds the record with ModelToData. Enums are stored as ints
 * and cast back on read, so the two converters must be changed together.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class OrderTripDao
    {
        /// <summary>
        /// Exposes the stored records without converting them, for callers that need realm fields;
        /// GetByBookId builds on this.
        /// </summary>
        public static IEnumerable<OrderTripRealm> AllRealm()
        {
            return BaseRepository.Instance.All<OrderTripRealm>();
        }

        public static OrderTrip GetByBookId(int bookId)
        {
            var data = AllRealm();
            // Filters before converting, so only matching records go through DataToModel. Returns
            // null when nothing matches or when All returns null.
            return data?.Where(realm => realm.BookId == bookId).Select(DataToModel).FirstOrDefault();
        }

        /// <summary>
        /// Remove by bookId.
        /// </summary>
        /// <param name="bookId"></param>
        public static void Remove(int bookId)
        {
            // The Any check skips RemoveRange when no record has this book id.
            var dataRemove = BaseRepository.Instance.FindQueryable<OrderTripRealm>(realm => realm.BookId == bookId);
            if(dataRemove!=null && dataRemove.Any())
            {
                BaseRepository.Instance.RemoveRange(dataRemove);
            }
        }

        public static void Remove(OrderTypeByTrip typeByTrip)
        {
            // The enum is compared by its int value, matching how ModelToData stores
            // OrderTypeByTrip.
            var dataRemove = BaseRepository.Instance.FindQueryable<OrderTripRealm>(realm => realm.OrderTypeByTrip == (int) typeByTrip);
            if (dataRemove != null && dataRemove.Any())
            {
                BaseRepository.Instance.RemoveRange(dataRemove);
            }
        }


        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<OrderTripRealm>();
        }

        public static void Remove(List<ScheduleOrder> scheduleOrders)
        {
            // A null or empty list returns at once, before any store access.
            if (scheduleOrders == null || scheduleOrders.Count == 0) return;
            // A record is removed when any schedule order's Id equals its BookId. For example,
            // orders 5 and 9 checked against stored BookIds 5 and 7 remove only the BookId 5
            // record. ToList fixes the selection before RemoveRange runs.
            var dataRemove = BaseRepository.Instance.All<OrderTripRealm>()
                ?.Where(realm => scheduleOrders.FirstOrDefault(order => order.Id == realm.BookId) != null).ToList();
            if (dataRemove != null && dataRemove.Any())
            {
                BaseRepository.Instance.RemoveRange(dataRemove);
            }
        }

        /// <summary>
        /// Insert realm data.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static OrderTripRealm Insert(this OrderTrip model)
        {
            // The conversion is passed as a lambda rather than done here, so the repository
            // decides when ModelToData runs. The method returns whatever Add returns.
            return BaseRepository.Instance.Add(model, () =>
            {
                return ModelToData(model);
            });
        }

        public static bool UpdateOrInsert(this OrderTrip model)
        {
            // Returns true when the repository's UpdateOrInsert returns a non-null result, and
            // false when it returns null.
            return BaseRepository.Instance.UpdateOrInsert(model, () =>
            {
                return ModelToData(model);
            }) != null;
        }

        /// <summary>
        /// Update realm data.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static OrderTripRealm Update(this OrderTrip model)
        {
            // Follows the same pattern as Insert and returns the repository's Update result.
            return BaseRepository.Instance.Update(model, () =>
            {
                return ModelToData(model);
            });
        }

        public static void Update(this List<OrderTrip> models)
        {
            // Null or empty lists are ignored; otherwise ModelToData is passed as the converter
            // for each item.
            if (models == null || models.Count == 0) return;
            BaseRepository.Instance.Update(models, ModelToData);
        }

        /// <summary>
        /// Convert from model to entity.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static OrderTripRealm ModelToData(OrderTrip model)
        {
            // Several names differ between the two sides. BookIdRealm becomes BookId, GoodsPrice
            // becomes Price, ServiceFee becomes ServiceValue, and RecvFullName and RecvPhone
            // become ToName and ToPhone. PaymentGroupType is stored as an int in GoodsMoney, and
            // Status, OrderTypeByTrip and GroupStatus are also stored as ints.
            return new OrderTripRealm
            {
                Id = model.Id, // always have
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                ShippingMark = model.ShippingMark,
                BookId = model.BookIdRealm,
                Price = model.GoodsPrice,
                GoodsMoney = (int) model.PaymentGroupType,
                WeightName = model.WeightName,
                GoodsNote = model.GoodsNote,
                GoodsTypeId = model.GoodsTypeId,
                DebtMoney = model.DebtMoney,
                PaymentMethod = model.PaymentMethod,
                ToName = model.RecvFullName,
                ToPhone = model.RecvPhone,
                PaymentMethodName = model.PaymentMethodName,
                GoodsTypeName = model.GoodsTypeName,
                WeightId = model.WeightId,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceValue = model.ServiceFee,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption,
                SenderPayment = model.SenderPayment,
                OrderStatus = (int) model.Status,
                ReturnGoodsFee = model.ReturnGoodsFee,
                OrderTypeByTrip = (int) model.OrderTypeByTrip,
                DriverNote = model.DriverNote,
                StatusText = model.StatusText,
                GroupStatus = (int) model.GroupStatus
            };
        }

        /// <summary>
        /// Convert from entity to model.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static OrderTrip DataToModel(this OrderTripRealm model)
        {
            // Mirrors ModelToData field by field and casts each stored int back to its enum. An
            // int with no matching member still casts, giving an unnamed enum value rather than an
            // error.
            return new OrderTrip
            {
                Id = model.Id, // always have
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                ShippingMark = model.ShippingMark,
                BookIdRealm = model.BookId,
                GoodsPrice = model.Price,
                PaymentGroupType = (PaymentGroupTypeEnum) model.GoodsMoney,
                WeightName = model.WeightName,
                GoodsNote = model.GoodsNote,
                GoodsTypeId = model.GoodsTypeId,
                DebtMoney = model.DebtMoney,
                PaymentMethod = model.PaymentMethod,
                RecvFullName = model.ToName,
                RecvPhone = model.ToPhone,
                PaymentMethodName = model.PaymentMethodName,
                GoodsTypeName = model.GoodsTypeName,
                WeightId = model.WeightId,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceFee = model.ServiceValue,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption,
                SenderPayment = model.SenderPayment,
                Status = (OrderStatus) model.OrderStatus,
                ReturnGoodsFee = model.ReturnGoodsFee,
                OrderTypeByTrip = (OrderTypeByTrip) model.OrderTypeByTrip,
                DriverNote = model.DriverNote,
                StatusText = model.StatusText,
                GroupStatus = (OrderGroupStatus) model.GroupStatus
            };
        }
    }
}
