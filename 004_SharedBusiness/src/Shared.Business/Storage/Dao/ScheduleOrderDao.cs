/*
 * Stores and reads scheduled orders through BaseRepository, pairing each ScheduleOrderRealm row
 * with an order-trip row whose BookId equals the schedule row's Id. Reads turn rows into
 * ScheduleOrder models with DataToModel and attach the matching trip. Writes turn models into rows
 * with ModelToData, then save the trip with BookIdRealm set to the stored row's Id. Insert and
 * UpdateOrInsert delete a newly added schedule row when saving its trip fails, so a new row is not
 * left without a trip. Removals delete schedule rows first and then the related trips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Entity;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao {
    public static class ScheduleOrderDao {
        /// <summary>
        /// Loads all schedule rows and all trip rows once, then keeps the rows for userId. For each
        /// kept row it scans the trips for a matching BookId, so the cost grows with rows times
        /// trips. Orders without a trip are dropped. The rest are sorted newest first by
        /// UpdateDate, falling back to CreateDate when UpdateDate is null.
        /// </summary>
        public static List<ScheduleOrder> All(string userId) {
            var realms = BaseRepository.Instance.All<ScheduleOrderRealm>();
            var allOrderRealms = OrderTripDao.AllRealm();
            
            // If the repository returns null, the null-conditional chain makes the method return
            // null rather than an empty list.
            return realms?.Where(realm => realm.UserId == userId).Select(
                realm => {
                    var item = DataToModel(realm);
                    // When the trip list is null or has no match, OrderTrip stays null and the
                    // filter below drops the order.
                    item.OrderTrip = allOrderRealms?.FirstOrDefault(tripRealm => tripRealm.BookId == item.Id)
                                                  ?.DataToModel();
                    if (item.OrderTrip != null) {
                        // The stored Comment is replaced by the trip's DriverNote, so the returned
                        // comment always comes from the trip.
                        item.Comment = item.OrderTrip.DriverNote;
                    }

                    return item;
                }).Where(order => order.OrderTrip != null)
              .OrderByDescending(history => history.UpdateDate ?? history.CreateDate).ToList();
        }

        /// <summary>
        /// Counts the same set that All returns: this user's schedule rows that have a trip with a
        /// matching BookId.
        /// </summary>
        public static int Count(string userId) {
            var realms = BaseRepository.Instance.All<ScheduleOrderRealm>();
            if (realms == null) return 0;
            
            var allOrderRealms = OrderTripDao.AllRealm()?.ToList();

            var realmList = realms.ToList();
            // With no trip rows at all, no order could be listed. The schedule rows of every user
            // are removed before returning 0, not only this user's.
            if (allOrderRealms == null || allOrderRealms.Count == 0) {
                BaseRepository.Instance.RemoveRange(realmList);
                return 0;
            }
            
            // Each row maps to true or false, and Count counts the true values. For example, 3
            // rows for the user with trips for 2 of them gives 2.
            return realmList.Where(realm => realm.UserId == userId)
                .Select(realm => allOrderRealms.FirstOrDefault(tripRealm => tripRealm.BookId == realm.Id) != null)
                .Count(order => order);
        }

        /// <summary>
        /// Clears every schedule row, then removes only the trips of the Schedule order type.
        /// </summary>
        public static void DeleteAll() {
            BaseRepository.Instance.DeleteAll<ScheduleOrderRealm>();
            // Remove all order trip by schedule
            OrderTripDao.Remove(OrderTypeByTrip.Schedule);
        }

        /// <summary>
        /// An Id of 0 or less marks the order as new. When the trip save fails, only a new row is
        /// deleted. An existing row keeps its update and the method returns false.
        /// </summary>
        public static bool UpdateOrInsert(this ScheduleOrder scheduleOrder) {
            var isNew = scheduleOrder.Id <= 0;
            var realm = BaseRepository.Instance.UpdateOrInsert(scheduleOrder, () => ModelToData(scheduleOrder));
            if (realm == null) return false;
            if (scheduleOrder.OrderTrip == null) return true;
            // BookIdRealm is the link that All and Count later match on through BookId.
            scheduleOrder.OrderTrip.BookIdRealm = realm.Id;
            if (OrderTripDao.UpdateOrInsert(scheduleOrder.OrderTrip)) return true;
            if (isNew) BaseRepository.Instance.Delete(realm);
            return false;
        }

        /// <summary>
        /// A positive Id means the order is already stored, so it is rejected. If OrderTrip.Insert
        /// returns null, the row just added is deleted again.
        /// </summary>
        public static bool Insert(this ScheduleOrder scheduleOrder) {
            if (scheduleOrder.Id > 0) return false;
            var realm = BaseRepository.Instance.Add(scheduleOrder, () => ModelToData(scheduleOrder));
            if (realm == null) return false;
            if (scheduleOrder.OrderTrip == null) return true;
            scheduleOrder.OrderTrip.BookIdRealm = realm.Id;
            if (OrderTripDao.Insert(scheduleOrder.OrderTrip) != null) return true;
            BaseRepository.Instance.Delete(realm);
            return false;
        }

        /// <summary>
        /// Writes only the schedule row. The repository result is ignored, and the trip is not
        /// touched.
        /// </summary>
        public static void UpdateState(this ScheduleOrder scheduleOrder) {
            BaseRepository.Instance.Update(scheduleOrder, () => ModelToData(scheduleOrder));            
        }


        /// <summary>
        /// The trip is updated before the schedule row. If the trip has no Id or its update returns
        /// null, false is returned and the schedule row stays unchanged.
        /// </summary>
        public static bool Update(this ScheduleOrder scheduleOrder) {
            if (scheduleOrder.Id <= 0) return false;
            // nếu mà không có order trip thì chỉ update schedule
            if (scheduleOrder.OrderTrip == null) {
                return BaseRepository.Instance.Update(scheduleOrder, () => ModelToData(scheduleOrder)) != null;
            }
            if(scheduleOrder.OrderTrip.Id <= 0) return false;
            if (OrderTripDao.Update(scheduleOrder.OrderTrip) == null) return false;
            return BaseRepository.Instance.Update(scheduleOrder, () => ModelToData(scheduleOrder)) != null;
        }

        /// <summary>
        /// Matches stored rows to the given orders by Id; orders with no stored row are ignored
        /// here. Trips are removed only when at least one row matched, and the whole list is passed
        /// to OrderTripDao.Remove.
        /// </summary>
        public static void RemoveArrange(List<ScheduleOrder> scheduleOrders) {
            if (scheduleOrders == null || scheduleOrders.Count == 0) return;

            var allRealms = BaseRepository.Instance.All<ScheduleOrderRealm>()
                ?.Where(realm => scheduleOrders.FirstOrDefault(order => order.Id == realm.Id) != null).ToList();
            
            if (allRealms != null && allRealms.Any()) {
                BaseRepository.Instance.RemoveRange(allRealms);
                OrderTripDao.Remove(scheduleOrders);
            }
        }

        /// <summary>
        /// Deletes the schedule row by Id, then the trips keyed by that same Id.
        /// </summary>
        public static void Remove(this ScheduleOrder scheduleOrders) {
            BaseRepository.Instance.Delete<ScheduleOrderRealm>(scheduleOrders.Id);
            OrderTripDao.Remove(scheduleOrders.Id);
        }
        /// <summary>
        /// SrcAddress is read without a null check, so it must be set before saving. Optional parts
        /// left null keep their column defaults.
        /// </summary>
        private static ScheduleOrderRealm ModelToData(ScheduleOrder model) {
            ScheduleOrderRealm realm = new ScheduleOrderRealm {
                Id = model.Id,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                UserId = model.UserId,
                CompanyId = model.CompanyId,
                VehicleId = model.VehicleId,
                CatchedTime = model.CaughtTime,
                CountCar = model.CountCar,
                SrcLat = model.SrcAddress.Lat,
                SrcLng = model.SrcAddress.Lng,
                SrcAddress = model.SrcAddress.FormattedAddress,
                SrcLocationName = model.SrcAddress.Name,
                Comment = model.Comment,
                State = (int) model.State,
                BookCode = model.BookId,
                UpdatedDate = model.UpdatedDate,
                Estimates = model.Estimates,
                IsCatcherCar = model.IsCatcherCar,

                RouteId = model.RouteId,
                LandmarkId = model.LandmarkId,
                Polyline = model.Polyline,
                Polyline2 = model.Polyline2,
                Distance = model.Distance
            };
            // PromotionStore and DriverInfo are stored as JSON strings, and DataToModel parses
            // them back.
            if (model.PromotionStore != null) realm.PromotionStore = JsonConvert.SerializeObject(model.PromotionStore);
            if (model.DstAddress != null) {
                realm.DstAddress = model.DstAddress.FormattedAddress;
                realm.DstLocationName = model.DstAddress.Name;
                realm.DstLat = model.DstAddress.Lat;
                realm.DstLng = model.DstAddress.Lng;
            }

            if (model.DstAddress2 != null) {
                realm.DstAddress2 = model.DstAddress2.FormattedAddress;
                realm.DstLocationName2 = model.DstAddress2.Name;
                realm.DstLat2 = model.DstAddress2.Lat;
                realm.DstLng2 = model.DstAddress2.Lng;
            }

            if (model.VehicleInfo != null) {
                realm.VehiclePlate = model.VehicleInfo.VehiclePlate;
                realm.VehicleNo = model.VehicleInfo.VehicleNo;
                realm.VehicleTypeName = model.VehicleInfo.VehicleTypeName;
                realm.VehicleName = model.VehicleInfo.VehicleName;
                realm.VehicleImage = model.VehicleInfo.VehicleImage;
                realm.VehicleColor = model.VehicleInfo.VehicleColor;
                realm.SeatNumber = model.VehicleInfo.SeatNumber;
            }

            if (model.DriverInfo != null) {
                realm.DriverInfo = JsonConvert.SerializeObject(model.DriverInfo);
            }

            return realm;
        }

        /// <summary>
        /// Coordinates are cast to float. Destinations and vehicle info are rebuilt only when their
        /// address or plate text is not blank. A destination saved with coordinates but a blank
        /// formatted address therefore comes back as null.
        /// </summary>
        private static ScheduleOrder DataToModel(ScheduleOrderRealm realm) {
            var model = new ScheduleOrder {
                Id = realm.Id,
                CreateDate = realm.CreateDate,
                UpdateDate = realm.UpdateDate,
                UserId = realm.UserId,
                CaughtTime = realm.CatchedTime,
                CountCar = realm.CountCar,
                Comment = realm.Comment,
                State = (BookedStep) realm.State,
                BookId = realm.BookCode,
                IsCatcherCar = realm.IsCatcherCar,
                UpdatedDate = realm.UpdatedDate,
                Estimates = realm.Estimates,
                SrcAddress = new BaAddress {
                    Lat = (float) realm.SrcLat,
                    Lng = (float) realm.SrcLng,
                    Name = realm.SrcLocationName,
                    FormattedAddress = realm.SrcAddress
                },
                RouteId = realm.RouteId,
                LandmarkId = realm.LandmarkId,
                Polyline = realm.Polyline,
                Polyline2 = realm.Polyline2,
                CompanyId = realm.CompanyId,
                VehicleId = realm.VehicleId,
                Distance = realm.Distance
            };

            if (!string.IsNullOrWhiteSpace(realm.DstAddress)) {
                model.DstAddress = new BaAddress {
                    Lat = (float) realm.DstLat,
                    Lng = (float) realm.DstLng,
                    Name = realm.DstLocationName,
                    FormattedAddress = realm.DstAddress
                };
            }


            if (!string.IsNullOrWhiteSpace(realm.DstAddress2)) {
                model.DstAddress2 = new BaAddress {
                    Lat = (float) realm.DstLat2,
                    Lng = (float) realm.DstLng2,
                    Name = realm.DstLocationName2,
                    FormattedAddress = realm.DstAddress2
                };
            }

            if (!string.IsNullOrWhiteSpace(realm.VehiclePlate)) {
                model.VehicleInfo = new VehicleInfo {
                    VehiclePlate = realm.VehiclePlate,
                    VehicleNo = realm.VehicleNo,
                    VehicleTypeName = realm.VehicleTypeName,
                    VehicleName = realm.VehicleName,
                    VehicleImage = realm.VehicleImage,
                    VehicleColor = realm.VehicleColor,
                    SeatNumber = realm.SeatNumber
                };
            }

            // Bad DriverInfo JSON is logged and then rethrown. One bad row therefore makes All
            // throw for the whole list.
            if (!string.IsNullOrWhiteSpace(realm.DriverInfo)) {
                try {
                    model.DriverInfo = JsonConvert.DeserializeObject<DriverInfo>(realm.DriverInfo);
                }
                catch (Exception e) {
                    Console.WriteLine(e);
                    throw;
                }
            }

            // When PromotionStore parsing throws, for example on malformed JSON, the model gets a
            // new empty PromotionStore instead of null.
            try {
                model.PromotionStore = JsonConvert.DeserializeObject<PromotionStore>(realm.PromotionStore);
            }
            catch (Exception) {
                model.PromotionStore = new PromotionStore();
            }
            
            return model;
        }
    }
}
