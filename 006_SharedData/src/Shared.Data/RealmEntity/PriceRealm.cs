/*
 * Defines a Realm-persisted price record that keeps scalar values plus formula and JSON text as
 * plain strings. Every property is marked DoNotNotify, so Fody PropertyChanged weaving adds no
 * change notifications to it.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity;

[Preserve(AllMembers = true)]
public class PriceRealm : RealmObject, IRealmEntity
{
    /// <summary>
    /// Id is the Realm primary key and must be unique per stored object. It is a separate field
    /// from PriceId, and Realm enforces uniqueness only on Id.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public int Id { get; set; }
    [DoNotNotify]

    public DateTimeOffset? CreateDate { get; set; }

    [DoNotNotify]

    public DateTimeOffset? UpdateDate { get; set; }

    [DoNotNotify]

    public int PriceId { get; set; }

    [DoNotNotify]

    public int CompanyId { get; set; }

    [DoNotNotify]

    public string ListVehicleTypes { get; set; }

    [DoNotNotify]

    public long PriceApplyDate { get; set; }

    [DoNotNotify]

    public long PriceEndDate { get; set; }

    [DoNotNotify]

    public string PriceFormula { get; set; }

    [DoNotNotify]

    public int DownPercent2Ways { get; set; }

    [DoNotNotify]

    public int BeginKm2Ways { get; set; }

    [DoNotNotify]

    public string PriceFormulaJson { get; set; }

    [DoNotNotify]

    public string PriceJson { get; set; }
}
