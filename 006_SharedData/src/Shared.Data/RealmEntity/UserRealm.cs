/*
 * Defines the Realm-persisted user record, keyed by a unique integer Id, holding contact,
 * identity, referral, profile-image and status data as flat columns. Every property carries
 * DoNotNotify, so Fody's PropertyChanged weaving raises no change events for it, and Preserve
 * keeps it from being stripped by the linker.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class UserRealm : RealmObject, IRealmEntity
    {
        [DoNotNotify, Preserve, PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Both timestamps are nullable, so a user can be stored without them; CreateTime further
        /// down is a separate long column and nothing here ties the two together.
        /// </summary>
        [DoNotNotify, Preserve]
        public System.DateTimeOffset? CreateDate { get; set; }
        [DoNotNotify, Preserve]
        public System.DateTimeOffset? UpdateDate { get; set; }
        [DoNotNotify, Preserve]
        public string Phone { get; set; }
        [DoNotNotify, Preserve]
        public string Email { get; set; }
        [DoNotNotify, Preserve]
        public string Name { get; set; }
        [DoNotNotify, Preserve]
        public string Address { get; set; }
        [DoNotNotify, Preserve]
        public string ClientId { get; set; }
        [DoNotNotify, Preserve]
        public string NaCode { get; set; }
        [DoNotNotify, Preserve]
        public long LiftBanTime { get; set; }
        [DoNotNotify, Preserve]
        public string Password { get; set; }
        [DoNotNotify, Preserve]
        public string RefId { get; set; }
        [DoNotNotify, Preserve]
        public string ReferUser { get; set; }
        [DoNotNotify, Preserve]
        public string ReferCode { get; set; }
        [DoNotNotify, Preserve]
        public string RefIdTemp { get; set; }
        [DoNotNotify, Preserve]
        public bool IsActive { get; set; }
        [DoNotNotify, Preserve]
        public long CreateTime { get; set; }
        [DoNotNotify, Preserve]
        public bool IsCheckRule { get; set; }
        /// <summary>
        /// Two independent image columns: this class neither derives one from the other nor
        /// requires either to be set.
        /// </summary>
        [DoNotNotify, Preserve]
        public string ProfileImageLocal { get; set; }
        [DoNotNotify, Preserve]
        public string ProfileImageBase64 { get; set; }
        [DoNotNotify, Preserve]
        public string Uuid { get; set; }

        [DoNotNotify, Preserve]
        public int Gender { get; set; }

        /// <summary>
        /// DateOfBirth (a double) and Birth (a string) are separate columns; nothing in this class
        /// keeps them in step, so any syncing is up to the code that writes them.
        /// </summary>
        [DoNotNotify, Preserve]
        public double DateOfBirth { get; set; }

        [DoNotNotify, Preserve]
        public string Birth { get; set; }

        [DoNotNotify, Preserve]
        public int State { get; set; }

        [DoNotNotify, Preserve]
        public string UserOption { get; set; }

        [DoNotNotify, Preserve]
        public int ReferCodeStatus { get; set; }
    }


}
