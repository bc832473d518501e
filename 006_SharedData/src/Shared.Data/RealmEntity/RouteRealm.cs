/*
 * Defines a Realm-persisted route record holding a code, Vietnamese and English names, landmark,
 * order, company and type integers, plus text in RouteJson.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity;

[Preserve(AllMembers = true)]
public class RouteRealm : RealmObject, IRealmEntity
{
    /// <summary>
    /// Id is the Realm primary key and is distinct from RouteId. Realm enforces uniqueness only on
    /// Id, so two objects may share a RouteId.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]

    public int Id { get; set; }

    [DoNotNotify]

    public DateTimeOffset? CreateDate { get; set; }

    [DoNotNotify]

    public DateTimeOffset? UpdateDate { get; set; }

    [DoNotNotify]

    public int RouteId { get; set; }

    [DoNotNotify]

    public string RouteCode { get; set; }

    [DoNotNotify]

    public string RouteNameVi { get; set; }

    [DoNotNotify]

    public string RouteNameEn { get; set; }

    [DoNotNotify]

    public int LandmarkId { get; set; }

    [DoNotNotify]

    public int RouteOrder { get; set; }

    [DoNotNotify]

    public int CompanyId { get; set; }

    [DoNotNotify]

    public int RouteType { get; set; }

    [DoNotNotify]

    public string RouteJson { get; set; }
}
