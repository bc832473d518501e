/*
 * A session-wide singleton reached through Current. It holds the user, the trip being booked,
 * regions with their routes, companies, vehicle types, gateways, last location, notification count
 * and store-state flags. Static properties read and write fields of Current, so static and
 * instance access see the same data. Init must run before User or ActiveBooked are used, since
 * those fields start out null. Domain registration and API versions go to NetStore.Current, and
 * language and server time go to CoreStore.Current.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.PartnerResource;
using Shared.Business.Storage.Bo;
using Shared.Business.VersionConfig;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Language;
using Shared.Core.Binary;
using Shared.Core.Extender;
using Xamarin.Essentials;
using CoreStore = Shared.Core.CoreStore;

namespace Shared.Business.Storage
{
    public class SessionStore
    {
        private User _user;
        private int _notificationNumber;
        private PartnerResourceOption _partnerResourceOption;
        private List<CancelReason> _reasonCancelList;
        private ActiveBookedStore _activeBookedStore;
        private Dictionary<HostRealmKey, HostRealmEntity> _gateWays;

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<Company> Companies { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<VehicleType> VehicleTypes { get; set; }

        public IDictionary<int, RegionArea> Regions { get; set; }

        public List<Route> Routes => GetRoutes();

        /// <summary>
        /// Builds a new flat list from the routes of every region on each call. Null comes back
        /// when Regions is empty, and callers such as GetActiveVehicleInRoute check for that.
        /// </summary>
        private List<Route> GetRoutes()
        {
            var routes = new List<Route>();
            if (Regions.Empty())
            {
                return null;
            }

            foreach (var entity in Regions)
            {
                routes.AddRange(entity.Value.Routes);
            }

            return routes;
        }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<RatingStarModel> RatingStars { get; set; }
        public static LanguageCulture LanguageCulture
        {
            get => CoreStore.Current.Language;
            set => CoreStore.Current.Language = value;
        }

        public  BookSchedule BookSchedule { get; set; }

        public MemberCardModel MemberCardModel { get; set; }
        
        public double HeightPage { get; set; } = 0;
        public long TimeShowDialog { get; set; } = 0;

        /// <summary>
        /// Bit flags set by SetState, tested by IsState, and set back to 0 by ClearState.
        /// </summary>
        private int StoreState { get; set; }

        public BusinessVersion BusinessVersion { get; set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public NavigationNextPage NavigationNextPage { get; set; }

        /// <summary>
        /// The constructor is private, so Current is the only instance.
        /// </summary>
        private SessionStore()
        {
        }

        /// <summary>
        /// Puts in a fresh user and a fresh active booking and resets the notification count. It
        /// clears the company, region and vehicle lists in place rather than replacing them.
        /// Gateways, location and state flags are left as they are. Option always returns an
        /// object, so the only check needed is whether its language-string hook is set.
        /// </summary>
        public static void Init()
        {
            Current._user = new User();
            Current._activeBookedStore = new ActiveBookedStore();
            Current._notificationNumber = 0;
            Current.Companies?.Clear();
            Current.Regions?.Clear();
            Current.VehicleTypes?.Clear();
            Current.BookSchedule = null;
            if (Option.InitStringByLanguage != null)
            {
                Option.InitStringByLanguage();
            }
        }

        public static void RegistryDomain(string ipAddress, int port, string http, string admin = null)
        {
            Net.RegistryMajorDomain(ipAddress, port, http, admin);
        }

        public static void RegistryMinorDomain(string ipAddress, int port, string http, string admin = null)
        {
            Net.RegistryMinorDomain(ipAddress, port, http, admin);
        }

        public static void RegistryMinorDomain(HostRealmEntity hostRealmEntity)
        {
            // UseBackupServer selects the Staging environment; otherwise Production is used.
            Net.RegistryMinorDomain(hostRealmEntity.TcpDomain, hostRealmEntity.TcpPort, hostRealmEntity.HttpDomain, hostRealmEntity.WebDomain, hostRealmEntity.UseBackupServer ? ConnectionEnvType.Staging : ConnectionEnvType.Production);
        }

        public static Connect.NetStore Net => Connect.NetStore.Current;

        public static User User
        {
            get => Current._user;
            set => Current._user = value;
        }

        /// <summary>
        /// LastLocation starts as a new Location with zero coordinates, so these read 0 until a
        /// real fix is stored.
        /// </summary>
        public static double CurrentLat => LastLocation.Latitude;

        public static double CurrentLng => LastLocation.Longitude;

        public static Xamarin.Forms.GoogleMaps.Position CurrentLocation =>
            new Xamarin.Forms.GoogleMaps.Position(LastLocation.Latitude, LastLocation.Longitude);

        public static Location LastLocation
        {
            get => Current._lastLocation;
            set => Current._lastLocation = value;
        }

        /// <summary>
        /// A default PartnerResourceOption is created on first read when none was set, so this
        /// getter does not return null.
        /// </summary>
        public static PartnerResourceOption Option
        {
            get
            {
                var instance = Current;
                return instance._partnerResourceOption ??= new PartnerResourceOption();
            }
            set => Current._partnerResourceOption = value;
        }

        public static ActiveBookedStore ActiveBooked => Current._activeBookedStore;

        public int NotificationNumber
        {
            get => Current._notificationNumber;
            set => Current._notificationNumber = value;
        }

        public List<CancelReason> ReasonCancelList
        {
            get
            {
                var instance = Current;
                return instance._reasonCancelList ??= new List<CancelReason>();
            }
            set => Current._reasonCancelList = value;
        }

        public static Dictionary<HostRealmKey, HostRealmEntity> GateWays
        {
            get => Current._gateWays;
            set => Current._gateWays = value;
        }

        /// <summary>
        /// Looks up the CompanyMinor entry in GateWays.
        /// </summary>
        public static HostRealmEntity GateWayMinorHost =>
            GateWays.TryGet(HostRealmKey.CompanyMinor);

        public static bool IsState(StoreState flag) => BitUtils.IsFlag(flag, Current.StoreState);

        public static void SetState(StoreState flag)
        {
            // Flags build up across calls until ClearState. IsState tests one flag against the
            // combined value.
            Current.StoreState = BitUtils.AddFlag(Current.StoreState, (int) flag);
        }

        public static void ClearState()
        {
            Current.StoreState = 0;
        }
        
        public static long ApiDefaultVersion => Net.ApiDefaultVersion;
        public static long ApiGateWayVersion => Net.ApiGateWayVersion;
        public long VersionServer { get; set; }
        
        public static long ServerTime
        {
            get => CoreStore.Current.ServerTime;
            set => CoreStore.Current.ServerTime = value;
        }

        /// <summary>
        /// True when either coordinate is exactly 0. For example, a location of (0, 105.8) still
        /// counts as origin, and so does the initial empty location.
        /// </summary>
        public static bool IsOrigin() => CurrentLat.Equals(0d) || CurrentLng.Equals(0d);

        private Xamarin.Forms.GoogleMaps.Position _currentLocation = new Xamarin.Forms.GoogleMaps.Position(0, 0);
        private Location _lastLocation = new Location();

        /// <summary>
        /// Created once when the type is first used. Every static accessor above goes through this
        /// instance.
        /// </summary>
        public static SessionStore Current { get; } = new SessionStore();
    }
}
