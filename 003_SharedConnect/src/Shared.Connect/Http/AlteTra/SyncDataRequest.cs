/*
 * Defines the request and response bodies for the "SyncDataAlteTra" action. The request sends the
 * client's current version number for each data set, along with its identity, app and language
 * details. The response answers with a version number and a list for each data set, plus a
 * CustSyncState. It also has helpers that say whether the lists hold anything. Every property
 * carries a PropertyIndex. The request and response number them separately, so a version field
 * need not share its index across the two classes.
 */
using System.Collections.Generic;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;
using Shared.Core;
using Shared.Core.Extender;

namespace Shared.Connect.Http.AlteTra
{
    public class SyncDataAlteTraRequest
    {
        /// <summary>
        /// The version fields sit at indexes 0 to 6 and 9. OsType, AppVersion and the identity
        /// fields fill the other slots, up to 14, and no number is reused.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int CompanyVersion { get; set; }
        [PropertyIndex(Index = 1)]
        public int VehicleTypeVersion { get; set; }
        [PropertyIndex(Index = 2)]
        public int PriceVersion { get; set; }
        [PropertyIndex(Index = 3)]
        public int FeedbackTypeVersion { get; set; }
        [PropertyIndex(Index = 4)]
        public int LandmarkVersion { get; set; }
        [PropertyIndex(Index = 5)]
        public int RouteVersion { get; set; }
        [PropertyIndex(Index = 6)]
        public int RouteVehicleVersion { get; set; }
        [PropertyIndex(Index = 7)]
        public int OsType { get; set; }
        [PropertyIndex(Index = 8)]
        public int AppVersion { get; set; }
        [PropertyIndex(Index = 9)]
        public int ConfigVersion { get; set; }

        [PropertyIndex(Index = 10)]
        public string UserName { get; set; }
        
        [PropertyIndex(Index = 11)]
        public short Language { get; set; }
        [PropertyIndex(Index = 12)]
        public int HighLightVersion { get; set; }

        [PropertyIndex(Index = 13)]
        public string AppId { get; set; }

        [PropertyIndex(Index = 14)]
        public int CompanyId { get; set; }
    }

    public class SyncDataAlteTraResponse
    {
        /// <summary>
        /// Each data set takes two adjacent indexes, version first and then its list. For example,
        /// CompanyVersion is 1 here and Companies is 2, while the request puts CompanyVersion at 0.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public CustSyncState CustSyncState { get; set; }
        [PropertyIndex(Index = 1)]
        public int CompanyVersion { get; set; }
        [PropertyIndex(Index = 2)]
        public List<CompanySync> Companies { get; set; }

        [PropertyIndex(Index = 3)]
        public int VehicleTypeVersion { get; set; }
        [PropertyIndex(Index = 4)]
        public List<VehicleTypeSync> VehicleTypes { get; set; }

        [PropertyIndex(Index = 5)]
        public int PriceVersion { get; set; }
        [PropertyIndex(Index = 6)]
        public List<PriceSync> Prices { get; set; }

        [PropertyIndex(Index = 7)]
        public int FeedbackTypeVersion { get; set; }
        [PropertyIndex(Index = 8)]
        public List<FeedbackTypeSync> FeedbackTypes { get; set; }

        [PropertyIndex(Index = 9)]
        public int LandmarkVersion { get; set; }
        [PropertyIndex(Index = 10)]
        public List<LandmarkSync> Landmarks { get; set; }

        [PropertyIndex(Index = 11)]
        public int RouteVersion { get; set; }
        [PropertyIndex(Index = 12)]
        public List<RouteSync> Routes { get; set; }

        [PropertyIndex(Index = 13)]
        public int RouteVehicleVersion { get; set; }
        [PropertyIndex(Index = 14)]
        public List<RouteVehicleSync> RouteVehicles { get; set; }

        [PropertyIndex(Index = 15)]
        public int ConfigVersion { get; set; }
        [PropertyIndex(Index = 16)]
        public List<SettingSync> Configs { get; set; }

        /// <summary>
        /// RateNoteVersion has no list beside it. It is the one version field with nothing for
        /// IsEmpty to check, and the next index, 18, goes to HighLightVersion.
        /// </summary>
        [PropertyIndex(Index = 17)]
        public int RateNoteVersion { get; set; }

        [PropertyIndex(Index = 18)]
        public int HighLightVersion { get; set; }
        [PropertyIndex(Index = 19)]
        public List<HighlightAddressSync> HighLights { get; set; }
        /// <summary>
        /// This and the helpers after it return true for a null list and for a list with zero
        /// items. For example, Companies set to null and Companies set to an empty list both give
        /// true. No such helper exists for HighLights.
        /// </summary>
        public bool IsEmptyCompanies()
        {
            return Companies == null || Companies.Count == 0;
        }
        public bool IsEmptyVehicleTypes()
        {
            return VehicleTypes == null || VehicleTypes.Count == 0;
        }
        public bool IsEmptyPrices()
        {
            return Prices == null || Prices.Count == 0;
        }
        public bool IsEmptyFeedBackTypes()
        {
            return FeedbackTypes == null || FeedbackTypes.Count == 0;
        }

        public bool IsEmptyLandmarks()
        {
            return Landmarks == null || Landmarks.Count == 0;
        }
        public bool IsEmptyRoutes()
        {
            return Routes == null || Routes.Count == 0;
        }
        public bool IsEmptyRouteVehicles()
        {
            return RouteVehicles == null || RouteVehicles.Count == 0;
        }
        public bool IsEmptyConfigs()
        {
            return Configs == null || Configs.Count == 0;
        }
        /// <summary>
        /// Checks the nine list properties through the Empty extension and returns true only when
        /// all of them pass. The version numbers and CustSyncState play no part, so a response with
        /// changed versions but no list contents still counts as empty. It is virtual, so a
        /// subclass may widen or narrow the test.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return Companies.Empty() &&
                VehicleTypes.Empty() &&
                Prices.Empty() &&
                FeedbackTypes.Empty() &&
                Landmarks.Empty() &&
                Routes.Empty() &&
                RouteVehicles.Empty() &&
                Configs.Empty() &&
                HighLights.Empty();
        }
    }
}
