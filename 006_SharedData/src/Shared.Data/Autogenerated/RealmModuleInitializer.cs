/*
 * Registers the Realm entity classes as default schema types with one call to
 * RealmSchema.AddDefaultTypes. A Realm opened without an explicit schema then includes these 24
 * classes, so Initialize has to run before such a Realm is opened. A class left out of this list
 * would be missing from that default schema.
 */
#nullable enable

using System;
using System.Collections.Generic;
using Realms.Schema;

internal class RealmModuleInitializer
{
    /// <summary>
    /// Preserve keeps Initialize from being trimmed, since no code here calls it directly.
    /// </summary>
    [Realms.PreserveAttribute]
    public static void Initialize()
    {
        // Passes types, not instances; each must be a Realm object class such as VersionDataRealm.
        RealmSchema.AddDefaultTypes(new List<Type> {
            typeof(Shared.Data.RealmEntity.AddressHistoryRealm),
            typeof(Shared.Data.RealmEntity.AppSettingRealm),
            typeof(Shared.Data.RealmEntity.BookedHistoryRealm),
            typeof(Shared.Data.RealmEntity.BookOtherHistoryRealm),
            typeof(Shared.Data.RealmEntity.CompanyRealm),
            typeof(Shared.Data.RealmEntity.ConfirmAddressHistoryRealm),
            typeof(Shared.Data.RealmEntity.CustConfigRealm),
            typeof(Shared.Data.RealmEntity.HighlightAddressRealm),
            typeof(Shared.Data.RealmEntity.HistoryOnlineRealm),
            typeof(Shared.Data.RealmEntity.HostRealm),
            typeof(Shared.Data.RealmEntity.LandmarkRealm),
            typeof(Shared.Data.RealmEntity.NotifyRealm),
            typeof(Shared.Data.RealmEntity.OrderTripRealm),
            typeof(Shared.Data.RealmEntity.PriceRealm),
            typeof(Shared.Data.RealmEntity.RateNoteRealm),
            typeof(Shared.Data.RealmEntity.RouteRealm),
            typeof(Shared.Data.RealmEntity.RouteVehicleRealm),
            typeof(Shared.Data.RealmEntity.ScheduleOrderRealm),
            typeof(Shared.Data.RealmEntity.ScheduleRealm),
            typeof(Shared.Data.RealmEntity.SettingRealm),
            typeof(Shared.Data.RealmEntity.UserRealm),
            typeof(Shared.Data.RealmEntity.UtilitiesServiceRealm),
            typeof(Shared.Data.RealmEntity.VehicleTypeRealm),
            typeof(Shared.Data.RealmEntity.VersionDataRealm)
        });
    }
}
