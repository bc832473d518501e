/*
 * Realm object that stores an int Id key, optional create and update timestamps, and eleven int
 * fields from Company to HighLight. Each property has two modes chosen by IsManaged. Before the
 * object belongs to a Realm, a property reads and writes a private backing field and raises
 * PropertyChanged. Afterwards it goes straight to the database through GetValue and SetValue. The
 * nested RealmHelper, tied to the class by the Woven attribute, is how Realm builds instances,
 * moves the backing values into storage and reads the primary key, so anything set while unmanaged
 * survives only through that copy step.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;
using Realms;
using Realms.Exceptions;
using Realms.Helpers;
using Realms.Schema;
using Realms.Weaving;
using PropertyChanged;

#nullable enable

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Woven points Realm at RealmHelper below; Preserve with all members kept stops a trimming
    /// linker from stripping the constructor and properties that are reached only by reflection.
    /// </summary>
    [Realms.WovenAttribute(typeof(VersionDataRealm.RealmHelper))]
    [Realms.PreserveAttribute(true, false)]
    public class VersionDataRealm : RealmObject, Shared.Data.Interface.IRealmEntity
    {
        /// <summary>
        /// Id is the primary key, so managed writes use SetValueUnique, and CopyToRealm leaves it
        /// out because Realm obtains the key through TryGetPrimaryKeyValue.
        /// </summary>
        [PrimaryKeyAttribute, PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int Id
        {
            // IsManaged picks the source: the database row once the object is in a Realm,
            // otherwise Backing_Id; the cast converts the RealmValue that GetValue returns.
            get => IsManaged ? (int)GetValue("Id") : Backing_Id;
            set
            {
                // Unmanaged: only the field changes, and the value reaches the database later,
                // when RealmHelper.CopyToRealm copies it.
                if (!IsManaged)
                {
                    Backing_Id = value;
                    // Notification is raised by hand here; the managed branch below raises nothing
                    // itself.
                    RaisePropertyChanged(nameof(Id));
                }
                else
                {
                    // Key writes go through SetValueUnique rather than SetValue, the call Realm
                    // keeps for primary-key properties.
                    SetValueUnique("Id", value);
                }
            }
        }

        /// <summary>
        /// Holds Id only while unmanaged; once the object is managed, the getter no longer reads
        /// it.
        /// </summary>
        private int Backing_Id;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public DateTimeOffset? CreateDate
        {
            // Nullable cast: a null stored value comes back as null rather than throwing.
            get => IsManaged ? (DateTimeOffset?)GetValue("CreateDate") : Backing_CreateDate;
            set
            {
                if (!IsManaged)
                {
                    Backing_CreateDate = value;
                    RaisePropertyChanged(nameof(CreateDate));
                }
                else
                {
                    SetValue("CreateDate", value);
                }
            }
        }

        private DateTimeOffset? Backing_CreateDate;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public DateTimeOffset? UpdateDate
        {
            get => IsManaged ? (DateTimeOffset?)GetValue("UpdateDate") : Backing_UpdateDate;
            set
            {
                if (!IsManaged)
                {
                    Backing_UpdateDate = value;
                    RaisePropertyChanged(nameof(UpdateDate));
                }
                else
                {
                    SetValue("UpdateDate", value);
                }
            }
        }

        private DateTimeOffset? Backing_UpdateDate;

        /// <summary>
        /// Company and the ten int properties after it repeat the Id pattern with plain SetValue;
        /// an unset field reads 0, the int default that CopyToRealm can skip.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int Company
        {
            get => IsManaged ? (int)GetValue("Company") : Backing_Company;
            set
            {
                if (!IsManaged)
                {
                    Backing_Company = value;
                    RaisePropertyChanged(nameof(Company));
                }
                else
                {
                    // Ordinary SetValue: unlike Id, these values may change after the object is
                    // managed, inside a Realm write transaction.
                    SetValue("Company", value);
                }
            }
        }

        private int Backing_Company;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int VehicleType
        {
            get => IsManaged ? (int)GetValue("VehicleType") : Backing_VehicleType;
            set
            {
                if (!IsManaged)
                {
                    Backing_VehicleType = value;
                    RaisePropertyChanged(nameof(VehicleType));
                }
                else
                {
                    SetValue("VehicleType", value);
                }
            }
        }

        private int Backing_VehicleType;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int FeedbackType
        {
            get => IsManaged ? (int)GetValue("FeedbackType") : Backing_FeedbackType;
            set
            {
                if (!IsManaged)
                {
                    Backing_FeedbackType = value;
                    RaisePropertyChanged(nameof(FeedbackType));
                }
                else
                {
                    SetValue("FeedbackType", value);
                }
            }
        }

        private int Backing_FeedbackType;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int Price
        {
            get => IsManaged ? (int)GetValue("Price") : Backing_Price;
            set
            {
                if (!IsManaged)
                {
                    Backing_Price = value;
                    RaisePropertyChanged(nameof(Price));
                }
                else
                {
                    SetValue("Price", value);
                }
            }
        }

        private int Backing_Price;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int Landmark
        {
            get => IsManaged ? (int)GetValue("Landmark") : Backing_Landmark;
            set
            {
                if (!IsManaged)
                {
                    Backing_Landmark = value;
                    RaisePropertyChanged(nameof(Landmark));
                }
                else
                {
                    SetValue("Landmark", value);
                }
            }
        }

        private int Backing_Landmark;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int Route
        {
            get => IsManaged ? (int)GetValue("Route") : Backing_Route;
            set
            {
                if (!IsManaged)
                {
                    Backing_Route = value;
                    RaisePropertyChanged(nameof(Route));
                }
                else
                {
                    SetValue("Route", value);
                }
            }
        }

        private int Backing_Route;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int RouteVehicle
        {
            get => IsManaged ? (int)GetValue("RouteVehicle") : Backing_RouteVehicle;
            set
            {
                if (!IsManaged)
                {
                    Backing_RouteVehicle = value;
                    RaisePropertyChanged(nameof(RouteVehicle));
                }
                else
                {
                    SetValue("RouteVehicle", value);
                }
            }
        }

        private int Backing_RouteVehicle;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int Setting
        {
            get => IsManaged ? (int)GetValue("Setting") : Backing_Setting;
            set
            {
                if (!IsManaged)
                {
                    Backing_Setting = value;
                    RaisePropertyChanged(nameof(Setting));
                }
                else
                {
                    SetValue("Setting", value);
                }
            }
        }

        private int Backing_Setting;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int RateNote
        {
            get => IsManaged ? (int)GetValue("RateNote") : Backing_RateNote;
            set
            {
                if (!IsManaged)
                {
                    Backing_RateNote = value;
                    RaisePropertyChanged(nameof(RateNote));
                }
                else
                {
                    SetValue("RateNote", value);
                }
            }
        }

        private int Backing_RateNote;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int OldRateNote
        {
            get => IsManaged ? (int)GetValue("OldRateNote") : Backing_OldRateNote;
            set
            {
                if (!IsManaged)
                {
                    Backing_OldRateNote = value;
                    RaisePropertyChanged(nameof(OldRateNote));
                }
                else
                {
                    SetValue("OldRateNote", value);
                }
            }
        }

        private int Backing_OldRateNote;

        [PropertyChanged.DoNotNotify]
        [Realms.WovenPropertyAttribute]
        [Realms.PreserveAttribute]
        public int HighLight
        {
            get => IsManaged ? (int)GetValue("HighLight") : Backing_HighLight;
            set
            {
                if (!IsManaged)
                {
                    Backing_HighLight = value;
                    RaisePropertyChanged(nameof(HighLight));
                }
                else
                {
                    SetValue("HighLight", value);
                }
            }
        }

        private int Backing_HighLight;

        /// <summary>
        /// Public parameterless constructor used by RealmHelper.CreateInstance; Preserve keeps it
        /// even though nothing else references it directly.
        /// </summary>
        [Realms.PreserveAttribute]
        public VersionDataRealm()
        {
        }

        /// <summary>
        /// Private, so only Realm reaches it, through the typeof in the Woven attribute.
        /// </summary>
        private class RealmHelper : IRealmObjectHelper
        {
            [Realms.PreserveAttribute]
            public RealmHelper()
            {
            }

            public IRealmObjectBase CreateInstance()
            {
                // A fresh object starts unmanaged, with every backing field at its default.
                return new VersionDataRealm();
            }

            public ManagedAccessor? CreateAccessor()
            {
                return null;
            }

            /// <summary>
            /// This only has an effect once the instance is attached. Each line assigns a property
            /// from its own backing field: for an unmanaged object that would just write the field
            /// back to itself, but once IsManaged is true it routes the value into the database.
            /// Backing fields are read directly because by then the property getters would read the
            /// database row instead.
            /// </summary>
            [Realms.PreserveAttribute]
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                // Any other IRealmObjectBase would throw InvalidCastException here.
                var typedInstance = (VersionDataRealm)instance;
                // The timestamps ignore skipDefaults and are always written, so a null CreateDate
                // or UpdateDate is stored as null.
                typedInstance.CreateDate = typedInstance.Backing_CreateDate;
                typedInstance.UpdateDate = typedInstance.Backing_UpdateDate;
                // When skipDefaults is true a zero is not written and the stored value stays as it
                // is. For example, Backing_Company 0 skips this line, while 4 writes 4. When
                // skipDefaults is false every field is written, zeros included.
                if (!skipDefaults || typedInstance.Backing_Company != default)
                {
                    typedInstance.Company = typedInstance.Backing_Company;
                }

                if (!skipDefaults || typedInstance.Backing_VehicleType != default)
                {
                    typedInstance.VehicleType = typedInstance.Backing_VehicleType;
                }

                if (!skipDefaults || typedInstance.Backing_FeedbackType != default)
                {
                    typedInstance.FeedbackType = typedInstance.Backing_FeedbackType;
                }

                if (!skipDefaults || typedInstance.Backing_Price != default)
                {
                    typedInstance.Price = typedInstance.Backing_Price;
                }

                if (!skipDefaults || typedInstance.Backing_Landmark != default)
                {
                    typedInstance.Landmark = typedInstance.Backing_Landmark;
                }

                if (!skipDefaults || typedInstance.Backing_Route != default)
                {
                    typedInstance.Route = typedInstance.Backing_Route;
                }

                if (!skipDefaults || typedInstance.Backing_RouteVehicle != default)
                {
                    typedInstance.RouteVehicle = typedInstance.Backing_RouteVehicle;
                }

                if (!skipDefaults || typedInstance.Backing_Setting != default)
                {
                    typedInstance.Setting = typedInstance.Backing_Setting;
                }

                if (!skipDefaults || typedInstance.Backing_RateNote != default)
                {
                    typedInstance.RateNote = typedInstance.Backing_RateNote;
                }

                // OldRateNote follows the same zero-skip rule, so a skipDefaults copy cannot set
                // it to 0.
                if (!skipDefaults || typedInstance.Backing_OldRateNote != default)
                {
                    typedInstance.OldRateNote = typedInstance.Backing_OldRateNote;
                }

                if (!skipDefaults || typedInstance.Backing_HighLight != default)
                {
                    // HighLight is the last field copied; a new int property needs its own block
                    // here, or its unmanaged value is lost when the object is added.
                    typedInstance.HighLight = typedInstance.Backing_HighLight;
                }
            }

            /// <summary>
            /// Always reports success. Id is read through its property, so an unmanaged object
            /// yields its backing field; for example, new VersionDataRealm { Id = 7 } gives 7.
            /// </summary>
            [Realms.PreserveAttribute]
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                var typedInstance = (VersionDataRealm)instance;
                // The int converts implicitly to a RealmValue.
                value = typedInstance.Id;
                return true;
            }
        }
    }
}
