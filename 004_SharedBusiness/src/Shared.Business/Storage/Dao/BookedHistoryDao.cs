/*
 * Keeps the current booked trip in local storage and rebuilds it for display.
 * InsertAfterHasBookCode runs only once a book code exists. It first wipes booked history, "Now"
 * order trips and utility services. It then adds the active booking and stamps the new record's Id
 * and book code onto its goods order trip and utility services before inserting them. All reads
 * back every record that has a book code, attaches its order trip and driver note, and sorts the
 * results by caught time. ModelToData flattens nested address, vehicle, driver and promotion data
 * into columns and JSON strings, and DataToModel rebuilds a subset of them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Data;
using Shared.Data.RealmEntity;
using Vehicle = Shared.Business.Models.VehicleInfo;
using BookedStep = Shared.Business.Storage.Constant.BookedStep;
using OrderTypeByTrip = Shared.Business.Storage.Constant.OrderTypeByTrip;
using PromotionStore = Shared.Business.Storage.Constant.PromotionStore;

namespace Shared.Business.Storage.Dao
{
    public static class BookedHistoryDao
    {
        public static List<BookedHistory> All()
        {
            var data = BaseRepository.Instance.All<BookedHistoryRealm>(SortOrder.Descending);
            // If All returns null, this method returns null. Records with a blank BookCode are
            // skipped, and each remaining record costs one OrderTripDao lookup by its Id.
            return data?.Where(history => !string.IsNullOrWhiteSpace(history.BookCode)).Select(realm =>
            {
                var h = DataToModel(realm);
                h.OrderTrip = OrderTripDao.GetByBookId(h.Id);
                if (h.OrderTrip != null)
                {
                    // Whenever an order trip exists, its driver note replaces the comment stored
                    // on the booking.
                    h.Comment = h.OrderTrip.DriverNote;
                }
                return h;
            }).OrderByDescending(history => history.CaughtTime).ToList();
        }


        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<BookedHistoryRealm>();
            // Child rows are cleared together with the bookings: "Now" order trips and every
            // utility service.
            OrderTripDao.Remove(OrderTypeByTrip.Now);
            UtilitiesServiceDao.DeleteAll();
        }

        public static void InsertAfterHasBookCode(this ActiveBookedStore bookedHistory)
        {
            // A blank book code returns before DeleteAll, so the existing history stays untouched
            // until a code arrives.
            if (string.IsNullOrWhiteSpace(bookedHistory.BookCode))
            {
                return;
            }

            // Everything is deleted before the add, so after this call the store holds only this
            // booking and its children.
            DeleteAll();

            // The child rows below need the Id of the record returned here, so they must be
            // written after this add.
            var bookedHistoryRealm = BaseRepository.Instance.Add(bookedHistory, () => ModelToData(bookedHistory));
            if (bookedHistory.IsGoodsOrderTrip)
            {
                bookedHistory.OrderTrip.BookIdRealm = bookedHistoryRealm.Id;
                bookedHistory.OrderTrip.BookCode = bookedHistory.BookCode;
                // Tagging the trip as Now puts it in the set that DeleteAll removes, so the next
                // insert clears it.
                bookedHistory.OrderTrip.OrderTypeByTrip = OrderTypeByTrip.Now;
                OrderTripDao.Insert(bookedHistory.OrderTrip);
            }

            if (!bookedHistory.UtilitiesServices.Empty())
            {
                // Each service is stamped with the new record's Id and the book code before the
                // whole list is inserted in one call.
                foreach (var utilitiesService in bookedHistory.UtilitiesServices)
                {
                    utilitiesService.BookIdRealm = bookedHistoryRealm.Id;
                    utilitiesService.BookCode = bookedHistory.BookCode;
                }

                var insertList = UtilitiesServiceDao.InsertList(bookedHistory.UtilitiesServices);
                Logger.Debug("InsertAfterHasBookCode UtilitiesServices b=>>", insertList);
            }
        }

        public static void UpdateState(this BookedHistory bookedHistory)
        {
            var data = ModelToData(bookedHistory);
            // The whole record is rebuilt from the model. Order trips and utility services are not
            // part of ModelToData, so they are not written by this call.
            BaseRepository.Instance.Update(data);
        }

        private static BookedHistoryRealm ModelToData(BookedHistory model)
        {
            var data = new BookedHistoryRealm
            {
                Id = model.Id,
                CompanyId = model.Company?.CompanyKey ?? 0,
                VehicleId = model.VehicleType?.VehicleId ?? 0,
                CatchedTime = model.CaughtTime,
                CountCar = model.CountCar,
                Comment = model.Comment,
                State = (int) model.State,
                BookCode = model.BookCode,
                IsSchedule = model.IsSchedule,
                UpdatedDate = model.UpdatedDate,
                Estimates = model.Estimates,
                IsShareBooking = model.IsShareBooking,
                IsCatcherCar = model.IsCatcherCar,
                RouteId = model.Route?.RouteId ?? 0,
                BillCode = model.BillCode,
                TransportTripType = (int) model.TransportTripType
            };
            if (model.PromotionStore != null)
            {
                // The promotion is stored as a JSON string only when it is present; otherwise the
                // column keeps its default.
                data.PromotionStore = JsonConvert.SerializeObject(model.PromotionStore);
            }

            // Each address is copied only when present. On the way back, destinations are rebuilt
            // only when their formatted address is non-blank, while the source is always rebuilt.
            if (model.SrcAddress != null)
            {
                data.SrcLat = model.SrcAddress.Lat;
                data.SrcLng = model.SrcAddress.Lng;
                data.SrcAddress = model.SrcAddress.FormattedAddress;
                data.SrcLocationName = model.SrcAddress.Name;
            }

            if (model.DstAddress != null)
            {
                data.DstAddress = model.DstAddress.FormattedAddress;
                data.DstLocationName = model.DstAddress.Name;
                data.DstLat = model.DstAddress.Lat;
                data.DstLng = model.DstAddress.Lng;
            }

            if (model.DstAddress2 != null)
            {
                data.DstAddress2 = model.DstAddress2.FormattedAddress;
                data.DstLocationName2 = model.DstAddress2.Name;
                data.DstLat2 = model.DstAddress2.Lat;
                data.DstLng2 = model.DstAddress2.Lng;
            }

            if (model.VehicleInfo != null)
            {
                data.VehicleNo = model.VehicleInfo.VehicleNo;
                data.VehiclePlate = model.VehicleInfo.VehiclePlate;
                data.MoneySale = model.VehicleInfo.MoneySale;
                data.PercentSale = model.VehicleInfo.PercentSale;
                data.TotalMoney = model.VehicleInfo.TotalMoney;
            }

            if (model.DriverInfo != null)
            {
                // DataToModel reads none of these driver columns back.
                data.DriverCode = model.DriverInfo.DriverCode;
                data.DriverName = model.DriverInfo.Name;
                data.DriverPhone = model.DriverInfo.Phone;
                data.DriverRating = model.DriverInfo.Rating;
                data.DriverAvatar = model.DriverInfo.AvatarLink;
            }
            
            // The extension JSON is always written. IsEstimatePrice is false when VehicleInfo is
            // null.
            data.PropertyExtension = JsonConvert.SerializeObject(new BookedHistoryRealmPropertyExtension
            {
                IsEstimatePrice = model.VehicleInfo?.IsEstimatePrice ?? false
            });

            return data;
        }

        private static BookedHistory DataToModel(BookedHistoryRealm realm)
        {
            var booked = new BookedHistory
            {
                Id = realm.Id,
                CaughtTime = realm.CatchedTime,
                CountCar = realm.CountCar,
                Comment = realm.Comment,
                State = (BookedStep) realm.State,
                BookCode = realm.BookCode,
                IsSchedule = realm.IsSchedule,
                IsCatcherCar = realm.IsCatcherCar,
                UpdatedDate = realm.UpdatedDate,
                Estimates = realm.Estimates,
                IsShareBooking = realm.IsShareBooking,
                SrcAddress = new BaAddress
                {
                    Lat = (float) realm.SrcLat,
                    Lng = (float) realm.SrcLng,
                    Name = realm.SrcLocationName,
                    FormattedAddress = realm.SrcAddress
                },

                BillCode = realm.BillCode,
                TransportTripType = (TransportTripType) realm.TransportTripType
            };

            // A RouteId of 0 leaves Route null.
            if (realm.RouteId != 0)
            {
                booked.Route = new Route
                {
                    RouteId = realm.RouteId
                };
            }

            if (!string.IsNullOrWhiteSpace(realm.DstAddress))
            {
                booked.DstAddress = new BaAddress
                {
                    Lat = (float) realm.DstLat,
                    Lng = (float) realm.DstLng,
                    Name = realm.DstLocationName,
                    FormattedAddress = realm.DstAddress
                };
            }

            if (!string.IsNullOrWhiteSpace(realm.DstAddress2))
            {
                booked.DstAddress2 = new BaAddress
                {
                    Lat = (float) realm.DstLat2,
                    Lng = (float) realm.DstLng2,
                    Name = realm.DstLocationName2,
                    FormattedAddress = realm.DstAddress2
                };
            }

            booked.Company = new Company
            {
                CompanyKey = realm.CompanyId
            };
            booked.VehicleInfo = new Vehicle
            {
                VehicleNo = realm.VehicleNo,
                VehiclePlate = realm.VehiclePlate,
                MoneySale = realm.MoneySale,
                PercentSale = realm.PercentSale,
                TotalMoney = realm.TotalMoney
            };
            try
            {
                // If parsing throws, the catch below puts a new empty PromotionStore in its place.
                booked.PromotionStore = JsonConvert.DeserializeObject<PromotionStore>(realm.PromotionStore);
            }
            catch (Exception)
            {
                booked.PromotionStore = new PromotionStore();
            }

            booked.VehicleType = new VehicleType
            {
                VehicleId = realm.VehicleId
            };
            try
            {
                // A blank extension string or a parse error leaves IsEstimatePrice at its default.
                // VehicleInfo is always created above, so it can take the flag.
                if (!string.IsNullOrWhiteSpace(realm.PropertyExtension))
                {
                    var propertyExtension = JsonConvert.DeserializeObject<BookedHistoryRealmPropertyExtension>(realm.PropertyExtension);
                    if (propertyExtension != null)
                    {
                        booked.VehicleInfo.IsEstimatePrice = propertyExtension.IsEstimatePrice;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
            

            return booked;
        }
    }
}
