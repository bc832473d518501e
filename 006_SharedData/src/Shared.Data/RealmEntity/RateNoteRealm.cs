/*
 * Defines a Realm-persisted rating note with a feedback type, a Vietnamese name, an image link,
 * like/dislike and rating integers, and extra data kept as a string.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;


namespace Shared.Data.RealmEntity;

[Preserve(AllMembers = true)]
public class RateNoteRealm : RealmObject, IRealmEntity
{
    /// <summary>
    /// Id is the primary key, so it must be unique among stored RateNoteRealm objects.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]

    public int Id { get; set; }

    [DoNotNotify]

    public DateTimeOffset? CreateDate { get; set; }

    [DoNotNotify]

    public DateTimeOffset? UpdateDate { get; set; }

    [DoNotNotify]

    public int FeedbackTypeId { get; set; }

    [DoNotNotify]

    public string NameVi { get; set; }

    [DoNotNotify]

    public string ImageLink { get; set; }

    [DoNotNotify]

    public int LikeDislike { get; set; }

    [DoNotNotify]

    public int Rating { get; set; }

    [DoNotNotify]

    public string ExtendJson { get; set; }
}
