/*
 * Keeps the state of the trip being booked right now. It extends the booked-history record with
 * region, route, company, vehicle, price and booking flags. A source location goes through
 * UpdateFullByLocation or UpdateRouteBySourceAdd: the region whose polygon holds the point is
 * found in SessionStore.Current.Regions, then its active route, the region's company and a vehicle
 * type are picked. The Reset methods clear groups of fields, and ResetWhenFinishBooking chains
 * most of them. Clearing either destination also drops the distance and price list. Trip status
 * flags are read and written in BookStatus through BitUtils and can be saved through
 * BookedHistoryDao.UpdateState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core;
using Shared.Core.Binary;
using Shared.Core.Extender;
using Shared.Core.Log;

namespace Shared.Business.Storage
{
    public class ActiveBookedStore : BookedHistory
    {
        /// <summary>
        /// A null region counts as outside, and so does one whose Routes is null or empty. So a
        /// polygon hit with no routes is handled the same as no hit at all.
        /// </summary>
        private static bool IsOutRegion(RegionArea region)
        {
            return region?.Routes == null || region.Routes.Count <= 0;
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public RegionArea ActiveRegion { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Priority Priority { get; set; }
        /// <summary>
        /// Written only through UpdateDistance and set back to 0 by ResetVehiclePrice, so
        /// IsValidDistance is false until a positive distance is reported.
        /// </summary>
        public int DistanceAb { get; private set; }

        public string RqIdFromCalcPrice { get; set; }

        /// <summary>
        /// ResetVehiclePrice puts a new list here rather than clearing this one, so any caller
        /// still holding the old list keeps its entries.
        /// </summary>
        public List<VehicleWithPriceV3> ChildPrices { get; set; } = new List<VehicleWithPriceV3>(1);


        public List<int> CompanyIdsPromotion { get; set; }

        public bool IsBooking { get; set; }

        public bool IsRetryOtherCompany { get; set; }

        public TripResource Resource { get; set; }

        public List<string> RequiredPlates { get; set; }

        public List<UtilitiesService> UtilitiesServices { get; set; }

        public List<PriceCarTypeItem> CarTypeIncreasePrices { get; set; }

        public User OtherUser { get; set; }

        public bool IsFirstTime { get; set; } = true;

        public BookingFragmentByTrip BookingFragmentByTrip { get; set; } = BookingFragmentByTrip.Start;

        public BookTripType BookTripType { get; set; }

        /// <summary>
        /// True once BookCode holds non-whitespace text. ResetBookingTaxi sets it to empty, which
        /// makes this false again.
        /// </summary>
        public bool HasBook()
        {
            return !string.IsNullOrWhiteSpace(BookCode);
        }

        /// <summary>
        /// Needs both an OrderTrip and the Goods transport type. ResetOrderTrip clears both, back
        /// to Person and null.
        /// </summary>
        public bool IsGoodsOrderTrip => OrderTrip != null && TransportTripType == TransportTripType.Goods;
        /// <summary>
        /// Any positive PaymentMethod makes this true. A null OrderTrip, or a method of zero or
        /// below, makes it false.
        /// </summary>
        public bool IsPaymentNotCash => OrderTrip != null && OrderTrip.PaymentMethod > 0;


        /// <summary>
        /// Copies every public BookedHistory property from newTripMessage onto this object by
        /// reflection, skipping properties that have no public setter. Properties declared only in
        /// this class are left as they are. An exception on one property (for example a null
        /// newTripMessage, which makes GetValue throw) is swallowed, and the loop goes on to the
        /// next one.
        /// </summary>
        public void Set(BookedHistory newTripMessage)
        {
            foreach (var info in typeof(BookedHistory).GetProperties())
            {
                try
                {
                    // For an ActiveBookedStore instance, the base type is BookedHistory, so each
                    // name is looked up on the class that declares it.
                    var t = GetType().BaseType;
                    if (t == null)
                    {
                        continue;
                    }

                    PropertyInfo pInfos = t.GetProperty(info.Name);
                    if (pInfos != null && pInfos.GetSetMethod() != null)
                    {
                        pInfos.SetValue(this, info.GetValue(newTripMessage));
                    }
                }
                catch (Exception)
                {
                    //ignore
                }
            }
        }

        public bool IsValidSrcAddress()
        {
            return SrcAddress.IsAvailable();
        }

        public bool IsValidDstAddress()
        {
            return DstAddress.IsAvailable();
        }

        public bool IsValidDstAddress2()
        {
            return DstAddress2.IsAvailable();
        }

        /// <summary>
        /// True if the user chose anything beyond the source: a promotion code, either destination,
        /// or at least one utility service.
        /// </summary>
        public bool IsValidWhenBackFromViewCar()
        {
            return IsValidPromotion() || IsValidDstAddress() || IsValidDstAddress2() || !UtilitiesServices.Empty();
        }

        public bool IsValidPromotion()
        {
            return PromotionStore != null && !string.IsNullOrWhiteSpace(PromotionStore.Code);
        }

        public bool IsValidComment()
        {
            return !string.IsNullOrWhiteSpace(Comment);
        }

        public bool IsValidDistance()
        {
            return DistanceAb > 0;
        }

        /// <summary>
        /// Each destination reset also calls ResetVehiclePrice, so clearing all addresses clears
        /// the distance, prices and price request id as well.
        /// </summary>
        public void ResetAddress()
        {
            SrcAddress = new BaAddress();
            ResetDstAddress();
            ResetDstAddress2();
        }

        /// <summary>
        /// The distance and child prices were worked out for the old destination, so they are
        /// dropped with it.
        /// </summary>
        public void ResetDstAddress()
        {
            DstAddress = new BaAddress();
            ResetVehiclePrice();
        }

        public void ResetDstAddress2()
        {
            DstAddress2 = new BaAddress();
            ResetVehiclePrice();
        }

        public bool IsStart()
        {
            return State == BookedStep.Start;
        }

        /// <summary>
        /// Route is cleared together with the region, so UpdateFullByLocation and
        /// UpdateRouteBySourceAdd pick a route again on their next call.
        /// </summary>
        public void ResetActiveRegion()
        {
            ActiveRegion = null;
            Route = null;
        }

        public Landmark GetLandmark()
        {
            return ActiveRegion;
        }

        public List<VehicleType> GetVehiclesInRoute()
        {
            return Route?.VehicleTypes;
        }

        /// <summary>
        /// If no route is set, the fallback is the first active route across all session regions,
        /// else the first route. Inside the route, the DefaultActive vehicle wins, else the first
        /// vehicle. Null comes back when no route or vehicle is found.
        /// </summary>
        public VehicleType GetActiveVehicleInRoute()
        {
            var route = Route;
            if (route == null)
            {
                var routes = SessionStore.Current.Routes;
                if (!routes.Empty())
                {
                    route = routes.FirstOrDefault(route1 => route1.IsActive) ?? routes.FirstOrDefault();
                }
            }

            return route?.VehicleTypes?.FirstOrDefault(type => type.DefaultActive) ?? route?.VehicleTypes?.FirstOrDefault();
        }

        /// <summary>
        /// Clears only the booking outcome (codes, driver, vehicle, done info, retry flags) and
        /// puts State back to Start, so IsStart becomes true. Addresses, prices and the order trip
        /// are kept.
        /// </summary>
        public void ResetBookingTaxi()
        {
            IsCatcherCar = false;
            DoneInfo = null;
            VehicleInfo = null;
            DriverInfo = null;
            OldBookId = string.Empty;
            State = BookedStep.Start;
            IsBooking = false;
            BookCode = string.Empty;
            CompanyIdsPromotion = null;
            IsRetryOtherCompany = false;
            BillCode = string.Empty;
            BookTripType = BookTripType.Unknown;
            RequiredPlates = null;
        }

        public void ResetBookingTaxiOfGoods()
        {
            ResetBookingTaxi();
            ResetOrderTrip();
        }

        public void ResetOrderTrip()
        {
            TransportTripType = TransportTripType.Person;
            OrderTrip = null;
        }

        /// <summary>
        /// The company is cleared only when the MODULE_COMPANY_OPTION config flag is on; otherwise
        /// it carries over to the next booking. The comment is set to empty here, while
        /// ResetComment sets it to null.
        /// </summary>
        public void ResetWhenFinishBooking()
        {
            if (ConfigParam.GetBoolean("MODULE_COMPANY_OPTION"))
            {
                Company = null;
            }

            ResetBookingTaxi();
            ResetOrderTrip();
            ResetVehiclePrice();
            ResetAddress();
            Comment = string.Empty;
            ResetPromotion();
            UtilitiesServices?.Clear();
            ResetOtherUser();
        }

        public void ResetOtherUser()
        {
            OtherUser = null;
        }

        public void ResetVehiclePrice()
        {
            DistanceAb = 0;
            ChildPrices = new List<VehicleWithPriceV3>();
            RqIdFromCalcPrice = null;
        }

        /// <summary>
        /// After this, IsValidPromotion depends only on the Code of the new empty PromotionStore.
        /// CancelPromotion does exactly the same.
        /// </summary>
        public void ResetPromotion()
        {
            PromotionStore = new Constant.PromotionStore();
        }

        public void CancelPromotion()
        {
            PromotionStore = new Constant.PromotionStore();
        }

        public void ResetComment()
        {
            Comment = null;
        }

        /// <summary>
        /// Regions are scanned in dictionary order, and the first polygon containing the point
        /// wins. With no hit, or a hit whose region has no routes, the method logs, clears
        /// ActiveRegion and Route, and returns null. A null or empty region map returns null
        /// without clearing anything.
        /// </summary>
        public RegionArea GetSupportRegionByLocation(double lat, double lng)
        {
            var regions = SessionStore.Current.Regions;
            if (regions == null || regions.Count <= 0)
            {
                return null;
            }

            RegionArea region = null;
            foreach (var entity in regions)
            {
                if (!MapUtils.IsPointExistsPolygon(lat, lng, entity.Value.CoordinatePolys)) continue;
                region = entity.Value;
                break;
            }

            if (!IsOutRegion(region))
            {
                return region;
            }

            Logger.Debug("getSupportRegion Không có vùng");
            ResetActiveRegion();
            return null;
        }

        /// <summary>
        /// Ignores location and returns the first region, in dictionary order, that has any routes.
        /// When none has routes, the active region and route are cleared.
        /// </summary>
        public RegionArea GetSupportRegionByHasRoute()
        {
            var regions = SessionStore.Current.Regions;
            if (regions == null || regions.Count <= 0)
            {
                return null;
            }

            foreach (var entity in regions)
            {
                if (!entity.Value.Routes.Empty())
                {
                    return entity.Value;
                }
            }

            Logger.Debug("GetSupportRegionByHasRoute Không có vùng");
            ResetActiveRegion();
            return null;
        }

        // Update cả route, company
        public List<VehicleType> UpdateFullByLocation(double lat, double lng, Action updateRoute = null)
        {
            // The old ids default to -1, so a first call with nothing set always counts as a
            // region change. Each later step returns null as soon as it fails, and the steps
            // already applied stay in place. The company is reloaded when it is missing, when its
            // key is 0, or when the region changed.
            var oldRouteId = Route?.RouteId ?? -1;
            var activeRegionOldId = ActiveRegion?.LandmarkId ?? -1;
            ActiveRegion = GetSupportRegionByLocation(lat, lng);
            if (ActiveRegion == null)
            {
                return null;
            }

            var activeRegionIsChange = ActiveRegion.LandmarkId != activeRegionOldId;
            if (Route == null || activeRegionIsChange)
            {
                SetRouteByAction(GetActiveRouteInRegion(ActiveRegion), updateRoute);
                if (Route == null)
                {
                    return null;
                }
            }

            if (Company == null || Company.CompanyKey == 0 || activeRegionIsChange)
            {
                SetActiveCompanyByRegion();
                if (Company == null)
                {
                    return null;
                }
            }

            var vehicles = GetVehiclesInRoute();
            if (vehicles == null || vehicles.Empty())
            {
                return null;
            }

            // GetVehicleInRoute rewrites the IsActive flags toward the defaults, and the loop
            // below overwrites them again to keep an earlier choice. Example: old route 5 with
            // vehicle 7 chosen, and the point stays on route 5. Then vehicle 7 stays selected even
            // if vehicle 3 is the DefaultActive one.
            var newVehicleType = GetVehicleInRoute(Route);
            if (Route.RouteId == oldRouteId && VehicleType != null)
            {
                foreach (var type in vehicles)
                {
                    type.IsActive = type.VehicleId == VehicleType?.VehicleId;
                    if (type.IsActive)
                    {
                        newVehicleType = type;
                    }
                }
            }

            VehicleType = newVehicleType;
            return vehicles;
        }

        // Update ActiveRegion/Route, company
        public void UpdateRouteBySourceAdd(double lat, double lng, Action callback = null)
        {
            // Works like UpdateFullByLocation, but the callback runs only after a new route is
            // set. The company is refreshed only when it is null or the region changed, not for
            // key 0, and the vehicle type is left alone.
            var activeRegionOldId = ActiveRegion?.LandmarkId ?? -1;
            ActiveRegion = GetSupportRegionByLocation(lat, lng);
            if (ActiveRegion == null)
            {
                return;
            }

            var activeRegionIsChange = ActiveRegion.LandmarkId != activeRegionOldId;
            if (Route == null || activeRegionIsChange)
            {
                SetRouteByAction(GetActiveRouteInRegion(ActiveRegion));
                if (Route == null)
                {
                    return;
                }

                callback?.Invoke();
            }

            if (Company == null || activeRegionIsChange)
            {
                SetActiveCompanyByRegion();
            }
        }

        /// <summary>
        /// Sets each vehicle's IsActive to its DefaultActive up to and including the first default
        /// one. Vehicles after it keep their old flags. Example: [A default=false active=true, B
        /// default=true, C active=true] gives A false, B true, and C still true, and B is returned.
        /// </summary>
        public VehicleType GetVehicleInRoute(Route route)
        {
            if (route == null)
            {
                return null;
            }

            var vehicles = route.VehicleTypes;
            if (vehicles.Empty())
            {
                return null;
            }

            VehicleType type = null;
            foreach (var vehicle in vehicles)
            {
                vehicle.IsActive = vehicle.DefaultActive;
                if (!vehicle.DefaultActive) continue;
                type = vehicle;
                break;
            }

            // The list is non-empty here, so the first vehicle is the fallback when none is
            // DefaultActive.
            type ??= vehicles[0];
            if (type != null)
            {
                type.IsActive = true;
            }

            return type;
        }

        /// <summary>
        /// The company is cleared first, so a missing region or route leaves no company. Otherwise
        /// the region's company is copied even when it is null, which is only logged.
        /// </summary>
        public void SetActiveCompanyByRegion()
        {
            Company = null;
            if (ActiveRegion == null || Route == null)
            {
                return;
            }

            if (ActiveRegion.Company == null)
            {
                Logger.Debug("updateCompany Không có hãng trong tuyến");
            }

            Company = ActiveRegion.Company;
        }

        /// <summary>
        /// Takes the first route with IsActive, else the first route in the list. Null comes back
        /// only for a missing region, missing routes or an empty route list.
        /// </summary>
        private Route GetActiveRouteInRegion(RegionArea region)
        {
            if (region?.Routes == null || region.Routes.Count == 0)
            {
                return null;
            }

            var activeRoute = region.Routes.Find(r => r.IsActive) ?? region.Routes[0];
            if (activeRoute != null)
            {
                return activeRoute;
            }

            Logger.Debug("updateRoute không có tuyến trong vùng");
            return null;
        }

        /// <summary>
        /// Unlike GetActiveRouteInRegion, the current Route sits between the region's active route
        /// and its first route. The current Route is used without checking that it belongs to this
        /// region.
        /// </summary>
        public Route GetActiveRouteInRegionWithDefault(RegionArea region)
        {
            if (region?.Routes == null || region.Routes.Count == 0)
            {
                return null;
            }

            var activeRoute = region.Routes.Find(r => r.IsActive) ?? Route ?? region.Routes[0];
            if (activeRoute != null)
            {
                return activeRoute;
            }

            Logger.Debug("updateRoute không có tuyến trong vùng");
            return null;
        }

        /// <summary>
        /// Returns null when neither Route nor ActiveRegion is set.
        /// </summary>
        public Route GetActiveRoute()
        {
            if (Route != null)
            {
                return Route;
            }

            return GetActiveRouteInRegion(ActiveRegion);
        }

        /// <summary>
        /// Re-resolves only the region from SrcAddress. Route and company are not updated, but a
        /// point outside every region still clears Route through GetSupportRegionByLocation.
        /// </summary>
        public void UpdateActiveRegion()
        {
            Logger.Debug("UpdateActiveRegion =>>>>>>>>>>>>>>");
            ActiveRegion = GetSupportRegionByLocation(SrcAddress.Lat, SrcAddress.Lng);
        }

        public void UpdateDistance(int d)
        {
            DistanceAb = d;
        }

        /// <summary>
        /// Route is assigned before the action runs, so the action sees the new route.
        /// </summary>
        public void SetRouteByAction(Route route, Action action = null)
        {
            Route = route;
            action?.Invoke();
        }

        public bool IsPayWithCardOtherUser()
        {
            return OtherUser?.IsPayWithCard == true;
        }

        public void SetPaymentMethod(Connect.Controller.Wallet.PaymentTypesItem itemModel)
        {
            // An OrderTrip is created when missing, so IsPaymentNotCash can become true here.
            // IsGoodsOrderTrip still needs the Goods transport type.
            OrderTrip ??= new OrderTrip();
            OrderTrip.PaymentMethod = (int) itemModel.PaymentType;
            OrderTrip.PaymentMethodName = itemModel.PaymentName;
        }

        /// <summary>
        /// Compares the requested value with GetTripStatus. An unchanged flag returns early, so
        /// BookStatus is not rewritten and no database update runs.
        /// </summary>
        public void SetTripStatus(BookStatus tripStatus, bool status, bool isUpdateDb = false)
        {
            if (status.CompareTo(GetTripStatus(tripStatus)) == 0)
            {
                return;
            }

            BookStatus = BitUtils.Copy(tripStatus, BookStatus, status);

            if (isUpdateDb)
            {
                BookedHistoryDao.UpdateState(this);
            }
        }

        /// <summary>
        /// The timer is always stored in memory; it is written to the database only when isUpdateDb
        /// is set.
        /// </summary>
        public void SetPassengerShareDelayTimer(long timer, bool isUpdateDb = false)
        {
            PassengerShareDelayTimer = timer;

            if (isUpdateDb)
            {
                BookedHistoryDao.UpdateState(this);
            }
        }

        public bool GetTripStatus(BookStatus bookStatus)
        {
            return BitUtils.GetBitToInt(bookStatus, BookStatus) > 0;
        }

        /// <summary>
        /// Replaces SrcAddress with a fresh address holding only the coordinates, so any earlier
        /// fields such as LastTime are dropped.
        /// </summary>
        public void InitSrcAddress(Xamarin.Essentials.Location location)
        {
            SrcAddress = new BaAddress
            {
                Lat = location.Latitude.Float(),
                Lng = location.Longitude.Float()
            };
        }

        public void InitSrcAddress(double lat, double lng)
        {
            SrcAddress = new BaAddress
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };
        }

        /// <summary>
        /// Unlike InitSrcAddress, keeps the existing address object and its other fields, changes
        /// only the coordinates and stamps LastTime with the current time.
        /// </summary>
        public void UpdateSrcAddress(Xamarin.Forms.GoogleMaps.Position location)
        {
            SrcAddress ??= new BaAddress();
            SrcAddress.Lat = location.Latitude.Float();
            SrcAddress.Lng = location.Longitude.Float();
            SrcAddress.LastTime = DateTimeOffset.Now;
        }
    }
}
