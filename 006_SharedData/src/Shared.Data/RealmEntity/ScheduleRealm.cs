/*
 * Stores one schedule record in a Realm database, with an Id primary key, dates, promotion and
 * price values, a from location, two to locations, and vehicle and driver details. Each property
 * runs in one of two modes, chosen on every access by the base class's IsManaged flag. A detached
 * instance keeps its values in private fields and raises change notifications itself. An attached
 * instance reads and writes the database through GetValue and SetValue. The nested helper creates
 * blank instances, copies field values into storage when an instance is added (honouring
 * skipDefaults), and reports Id as the primary key.
 */
using PropertyChanged;
using Realms;
using Realms.Weaving;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Preserve(AllMembers = true) asks the linker to keep every member even when no code calls it
    /// directly. Woven names ScheduleRealmHelper as the helper used to create instances, copy
    /// values into storage and read the primary key.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Woven(typeof(ScheduleRealmHelper))]
    public class ScheduleRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// The backing fields matter only while the object is unmanaged. Once it is attached,
        /// getters ignore them and setters no longer touch them, so a field can keep its pre-insert
        /// value after the stored value has changed.
        /// </summary>
        private int _id;
        private DateTimeOffset? _createDate;
        private DateTimeOffset? _updateDate;
        private int _companyId;
        private string _promotionCode;
        private int _promotionType;
        private int _promotionMoney;
        private int _promotionPercent;
        private string _note;
        /// <summary>
        /// Unlike the two nullable dates, this field cannot be null, so a new instance starts at
        /// default(DateTimeOffset), and CopyToRealm writes that default unless a date is assigned
        /// first.
        /// </summary>
        private DateTimeOffset _scheduleDate;
        private int _vehicleTypeId;
        private int _priceMin;
        private int _priceMax;
        private int _priceMinInit;
        private int _priceMaxInit;
        /// <summary>
        /// Coordinates are single-precision floats, which keep about seven significant digits. A
        /// longitude such as 105.8342 keeps only four decimals, so finer positions are rounded when
        /// stored here.
        /// </summary>
        private float _fromLat;
        private float _fromLng;
        private string _fromFormattedAddress;
        private string _fromAddressName;
        private float _toLat;
        private float _toLng;
        private string _toFormattedAddress;
        private string _toAddressName;
        private float _toLat2;
        private float _toLng2;
        private string _toFormattedAddress2;
        private string _toAddressName2;
        private string _bookId;
        private string _vehiclePlate;
        private string _privateCode;
        private string _driverName;
        private string _driverMobile;

        /// <summary>
        /// Id is the primary key. Its managed write goes through SetValueUnique instead of
        /// SetValue, the base-class path meant for key values; CopyToRealm never assigns it.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int Id
        {
            get
            {
                // While unmanaged this returns the field, so a detached instance reports 0 until
                // Id is assigned.
                return IsManaged ? (int)GetValue(nameof(Id)) : _id;
            }
            set
            {
                if (!IsManaged)
                {
                    _id = value;
                    // Notification is raised only in the unmanaged branch; the managed branch
                    // below raises nothing itself.
                    RaisePropertyChanged(nameof(Id));
                }
                else
                {
                    // Key writes on an attached object take this separate path; every other
                    // property in the class uses plain SetValue.
                    SetValueUnique(nameof(Id), value);
                }
            }
        }
        /// <summary>
        /// DateTimeOffset? lets a stored null come back as null through the nullable cast rather
        /// than failing.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public DateTimeOffset? CreateDate
        {
            get
            {
                // When managed, the value read from storage wins and _createDate is ignored, even
                // if it was set earlier.
                return IsManaged ? (DateTimeOffset?)GetValue(nameof(CreateDate)) : _createDate;
            }
            set
            {
                if (!IsManaged)
                {
                    _createDate = value;
                    RaisePropertyChanged(nameof(CreateDate));
                }
                else
                {
                    SetValue(nameof(CreateDate), value);
                }
            }
        }
        /// <summary>
        /// Like CreateDate, this is nullable and has no skipDefaults guard in CopyToRealm, so a
        /// null here is written over any stored value.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public DateTimeOffset? UpdateDate
        {
            get
            {
                return IsManaged ? (DateTimeOffset?)GetValue(nameof(UpdateDate)) : _updateDate;
            }
            set
            {
                if (!IsManaged)
                {
                    _updateDate = value;
                    RaisePropertyChanged(nameof(UpdateDate));
                }
                else
                {
                    SetValue(nameof(UpdateDate), value);
                }
            }
        }
        /// <summary>
        /// CompanyId is a plain int whose default 0 also means "not set" to CopyToRealm. With
        /// skipDefaults, a company id of 0 is not written and storage keeps its existing value.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int CompanyId
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(CompanyId)) : _companyId;
            }
            set
            {
                if (!IsManaged)
                {
                    _companyId = value;
                    RaisePropertyChanged(nameof(CompanyId));
                }
                else
                {
                    SetValue(nameof(CompanyId), value);
                }
            }
        }
        /// <summary>
        /// Strings default to null. With skipDefaults, only non-null promotion codes are copied
        /// into storage.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string PromotionCode
        {
            get
            {
                // The string cast passes a stored null through as null, matching the unmanaged
                // default.
                return IsManaged ? (string)GetValue(nameof(PromotionCode)) : _promotionCode;
            }
            set
            {
                if (!IsManaged)
                {
                    _promotionCode = value;
                    RaisePropertyChanged(nameof(PromotionCode));
                }
                else
                {
                    SetValue(nameof(PromotionCode), value);
                }
            }
        }
        /// <summary>
        /// PromotionType, PromotionMoney and PromotionPercent are independent ints. Nothing in this
        /// class ties them together or limits PromotionPercent to a range.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PromotionType
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(PromotionType)) : _promotionType;
            }
            set
            {
                if (!IsManaged)
                {
                    _promotionType = value;
                    RaisePropertyChanged(nameof(PromotionType));
                }
                else
                {
                    SetValue(nameof(PromotionType), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PromotionMoney
        {
            get
            {
                // Managed reads convert the stored value with an explicit int cast; unmanaged
                // reads return the field directly.
                return IsManaged ? (int)GetValue(nameof(PromotionMoney)) : _promotionMoney;
            }
            set
            {
                if (!IsManaged)
                {
                    _promotionMoney = value;
                    RaisePropertyChanged(nameof(PromotionMoney));
                }
                else
                {
                    SetValue(nameof(PromotionMoney), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PromotionPercent
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(PromotionPercent)) : _promotionPercent;
            }
            set
            {
                if (!IsManaged)
                {
                    _promotionPercent = value;
                    RaisePropertyChanged(nameof(PromotionPercent));
                }
                else
                {
                    SetValue(nameof(PromotionPercent), value);
                }
            }
        }
        /// <summary>
        /// Note follows the same dual-mode pattern. With skipDefaults, a null note leaves any
        /// stored note in place.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string Note
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(Note)) : _note;
            }
            set
            {
                if (!IsManaged)
                {
                    _note = value;
                    RaisePropertyChanged(nameof(Note));
                }
                else
                {
                    SetValue(nameof(Note), value);
                }
            }
        }
        /// <summary>
        /// Non-nullable, so the DateTimeOffset cast expects a stored value. CopyToRealm writes it
        /// unconditionally, which keeps the column filled even when the date was never set.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public DateTimeOffset ScheduleDate
        {
            get
            {
                return IsManaged ? (DateTimeOffset)GetValue(nameof(ScheduleDate)) : _scheduleDate;
            }
            set
            {
                if (!IsManaged)
                {
                    _scheduleDate = value;
                    RaisePropertyChanged(nameof(ScheduleDate));
                }
                else
                {
                    SetValue(nameof(ScheduleDate), value);
                }
            }
        }
        /// <summary>
        /// VehicleTypeId is 0 on a new instance; with skipDefaults that 0 is not copied.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int VehicleTypeId
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(VehicleTypeId)) : _vehicleTypeId;
            }
            set
            {
                if (!IsManaged)
                {
                    _vehicleTypeId = value;
                    RaisePropertyChanged(nameof(VehicleTypeId));
                }
                else
                {
                    SetValue(nameof(VehicleTypeId), value);
                }
            }
        }
        /// <summary>
        /// PriceMin and PriceMax have separate setters, and no check keeps PriceMin at or below
        /// PriceMax.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PriceMin
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(PriceMin)) : _priceMin;
            }
            set
            {
                if (!IsManaged)
                {
                    _priceMin = value;
                    RaisePropertyChanged(nameof(PriceMin));
                }
                else
                {
                    SetValue(nameof(PriceMin), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PriceMax
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(PriceMax)) : _priceMax;
            }
            set
            {
                if (!IsManaged)
                {
                    _priceMax = value;
                    RaisePropertyChanged(nameof(PriceMax));
                }
                else
                {
                    SetValue(nameof(PriceMax), value);
                }
            }
        }
        /// <summary>
        /// The Init pair is stored apart from PriceMin and PriceMax, so changing one pair leaves
        /// the other untouched in both modes.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PriceMinInit
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(PriceMinInit)) : _priceMinInit;
            }
            set
            {
                if (!IsManaged)
                {
                    _priceMinInit = value;
                    RaisePropertyChanged(nameof(PriceMinInit));
                }
                else
                {
                    SetValue(nameof(PriceMinInit), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public int PriceMaxInit
        {
            get
            {
                return IsManaged ? (int)GetValue(nameof(PriceMaxInit)) : _priceMaxInit;
            }
            set
            {
                if (!IsManaged)
                {
                    _priceMaxInit = value;
                    RaisePropertyChanged(nameof(PriceMaxInit));
                }
                else
                {
                    SetValue(nameof(PriceMaxInit), value);
                }
            }
        }
        /// <summary>
        /// A latitude of exactly 0f equals default(float). With skipDefaults it is skipped, so a
        /// point on the equator keeps whatever storage already held.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public float FromLat
        {
            get
            {
                // The float cast reads the stored value; the unmanaged branch returns _fromLat
                // unchanged.
                return IsManaged ? (float)GetValue(nameof(FromLat)) : _fromLat;
            }
            set
            {
                if (!IsManaged)
                {
                    _fromLat = value;
                    RaisePropertyChanged(nameof(FromLat));
                }
                else
                {
                    SetValue(nameof(FromLat), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public float FromLng
        {
            get
            {
                return IsManaged ? (float)GetValue(nameof(FromLng)) : _fromLng;
            }
            set
            {
                if (!IsManaged)
                {
                    _fromLng = value;
                    RaisePropertyChanged(nameof(FromLng));
                }
                else
                {
                    SetValue(nameof(FromLng), value);
                }
            }
        }
        /// <summary>
        /// FromFormattedAddress and FromAddressName are separate strings, each copied or skipped by
        /// CopyToRealm on its own null test.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string FromFormattedAddress
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(FromFormattedAddress)) : _fromFormattedAddress;
            }
            set
            {
                if (!IsManaged)
                {
                    _fromFormattedAddress = value;
                    RaisePropertyChanged(nameof(FromFormattedAddress));
                }
                else
                {
                    SetValue(nameof(FromFormattedAddress), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string FromAddressName
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(FromAddressName)) : _fromAddressName;
            }
            set
            {
                if (!IsManaged)
                {
                    _fromAddressName = value;
                    RaisePropertyChanged(nameof(FromAddressName));
                }
                else
                {
                    SetValue(nameof(FromAddressName), value);
                }
            }
        }
        /// <summary>
        /// The first to location has the same float and 0f default rules as the from coordinates.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public float ToLat
        {
            get
            {
                return IsManaged ? (float)GetValue(nameof(ToLat)) : _toLat;
            }
            set
            {
                if (!IsManaged)
                {
                    _toLat = value;
                    RaisePropertyChanged(nameof(ToLat));
                }
                else
                {
                    SetValue(nameof(ToLat), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public float ToLng
        {
            get
            {
                return IsManaged ? (float)GetValue(nameof(ToLng)) : _toLng;
            }
            set
            {
                if (!IsManaged)
                {
                    _toLng = value;
                    RaisePropertyChanged(nameof(ToLng));
                }
                else
                {
                    SetValue(nameof(ToLng), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string ToFormattedAddress
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(ToFormattedAddress)) : _toFormattedAddress;
            }
            set
            {
                if (!IsManaged)
                {
                    _toFormattedAddress = value;
                    RaisePropertyChanged(nameof(ToFormattedAddress));
                }
                else
                {
                    SetValue(nameof(ToFormattedAddress), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string ToAddressName
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(ToAddressName)) : _toAddressName;
            }
            set
            {
                if (!IsManaged)
                {
                    _toAddressName = value;
                    RaisePropertyChanged(nameof(ToAddressName));
                }
                else
                {
                    SetValue(nameof(ToAddressName), value);
                }
            }
        }
        /// <summary>
        /// The second to location repeats the ToLat, ToLng and address set. When it is left unset,
        /// its values stay 0f or null, and with skipDefaults none of them is written.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public float ToLat2
        {
            get
            {
                return IsManaged ? (float)GetValue(nameof(ToLat2)) : _toLat2;
            }
            set
            {
                if (!IsManaged)
                {
                    _toLat2 = value;
                    RaisePropertyChanged(nameof(ToLat2));
                }
                else
                {
                    SetValue(nameof(ToLat2), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public float ToLng2
        {
            get
            {
                return IsManaged ? (float)GetValue(nameof(ToLng2)) : _toLng2;
            }
            set
            {
                if (!IsManaged)
                {
                    _toLng2 = value;
                    RaisePropertyChanged(nameof(ToLng2));
                }
                else
                {
                    SetValue(nameof(ToLng2), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string ToFormattedAddress2
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(ToFormattedAddress2)) : _toFormattedAddress2;
            }
            set
            {
                if (!IsManaged)
                {
                    _toFormattedAddress2 = value;
                    RaisePropertyChanged(nameof(ToFormattedAddress2));
                }
                else
                {
                    SetValue(nameof(ToFormattedAddress2), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string ToAddressName2
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(ToAddressName2)) : _toAddressName2;
            }
            set
            {
                if (!IsManaged)
                {
                    _toAddressName2 = value;
                    RaisePropertyChanged(nameof(ToAddressName2));
                }
                else
                {
                    SetValue(nameof(ToAddressName2), value);
                }
            }
        }
        /// <summary>
        /// BookId is a string unrelated to the int primary key Id; nothing here keeps it unique.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string BookId
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(BookId)) : _bookId;
            }
            set
            {
                if (!IsManaged)
                {
                    _bookId = value;
                    RaisePropertyChanged(nameof(BookId));
                }
                else
                {
                    SetValue(nameof(BookId), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string VehiclePlate
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(VehiclePlate)) : _vehiclePlate;
            }
            set
            {
                if (!IsManaged)
                {
                    _vehiclePlate = value;
                    RaisePropertyChanged(nameof(VehiclePlate));
                }
                else
                {
                    SetValue(nameof(VehiclePlate), value);
                }
            }
        }
        /// <summary>
        /// PrivateCode is stored as a plain string column, like the other text properties.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string PrivateCode
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(PrivateCode)) : _privateCode;
            }
            set
            {
                if (!IsManaged)
                {
                    _privateCode = value;
                    RaisePropertyChanged(nameof(PrivateCode));
                }
                else
                {
                    SetValue(nameof(PrivateCode), value);
                }
            }
        }
        /// <summary>
        /// DriverName and DriverMobile are independent strings; either may be null.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string DriverName
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(DriverName)) : _driverName;
            }
            set
            {
                if (!IsManaged)
                {
                    _driverName = value;
                    RaisePropertyChanged(nameof(DriverName));
                }
                else
                {
                    SetValue(nameof(DriverName), value);
                }
            }
        }
        [DoNotNotify]
        [Preserve]
        [WovenProperty]
        public string DriverMobile
        {
            get
            {
                return IsManaged ? (string)GetValue(nameof(DriverMobile)) : _driverMobile;
            }
            set
            {
                if (!IsManaged)
                {
                    _driverMobile = value;
                    RaisePropertyChanged(nameof(DriverMobile));
                }
                else
                {
                    SetValue(nameof(DriverMobile), value);
                }
            }
        }
        /// <summary>
        /// CreateInstance uses this constructor, which leaves every field at its default: Id 0,
        /// null strings, 0 numbers and default dates.
        /// </summary>
        [Preserve]
        public ScheduleRealm() { }

        /// <summary>
        /// Connects the class to Realm through IRealmObjectHelper: instance creation, copying field
        /// values into storage, and primary-key lookup.
        /// </summary>
        private class ScheduleRealmHelper : IRealmObjectHelper
        {
            /// <summary>
            /// Returns a new unmanaged instance, so values read before attachment come from default
            /// fields.
            /// </summary>
            public IRealmObjectBase CreateInstance()
            {
                return new ScheduleRealm();
            }
            public ManagedAccessor CreateAccessor()
            {
                return null;
            }
            /// <summary>
            /// Moves values from the private fields into storage through the public setters. Those
            /// setters reach storage only when IsManaged is true, so the copy depends on the
            /// instance already being managed; otherwise each assignment just rewrites its own
            /// field. Id is not assigned here, because its value comes from TryGetPrimaryKeyValue.
            /// </summary>
            [Preserve]
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                // The cast throws InvalidCastException if any other object type is passed in.
                var typedInstance = (ScheduleRealm)instance;
                // Both nullable dates are copied with no skipDefaults test. With CreateDate null
                // and skipDefaults true, the null still overwrites the stored date.
                typedInstance.CreateDate = typedInstance._createDate;
                typedInstance.UpdateDate = typedInstance._updateDate;
                // Each guarded field is written when skipDefaults is false, or when it differs
                // from its type's default. Example: _companyId 7 is always written; _companyId 0
                // with skipDefaults true is skipped.
                if (!skipDefaults || typedInstance._companyId != default(int))
                {
                    typedInstance.CompanyId = typedInstance._companyId;
                }
                // For strings the default is null, so only non-null codes pass when skipDefaults
                // is set.
                if (!skipDefaults || typedInstance._promotionCode != default(string))
                {
                    typedInstance.PromotionCode = typedInstance._promotionCode;
                }
                if (!skipDefaults || typedInstance._promotionType != default(int))
                {
                    typedInstance.PromotionType = typedInstance._promotionType;
                }
                if (!skipDefaults || typedInstance._promotionMoney != default(int))
                {
                    typedInstance.PromotionMoney = typedInstance._promotionMoney;
                }
                if (!skipDefaults || typedInstance._promotionPercent != default(int))
                {
                    typedInstance.PromotionPercent = typedInstance._promotionPercent;
                }
                if (!skipDefaults || typedInstance._note != default(string))
                {
                    typedInstance.Note = typedInstance._note;
                }
                // ScheduleDate is unguarded like the other dates, so default(DateTimeOffset) is
                // written when the field was never set.
                typedInstance.ScheduleDate = typedInstance._scheduleDate;
                if (!skipDefaults || typedInstance._vehicleTypeId != default(int))
                {
                    typedInstance.VehicleTypeId = typedInstance._vehicleTypeId;
                }
                // With _priceMin 0 and _priceMax 500 under skipDefaults, only PriceMax is written,
                // and PriceMin keeps its stored value.
                if (!skipDefaults || typedInstance._priceMin != default(int))
                {
                    typedInstance.PriceMin = typedInstance._priceMin;
                }
                if (!skipDefaults || typedInstance._priceMax != default(int))
                {
                    typedInstance.PriceMax = typedInstance._priceMax;
                }
                if (!skipDefaults || typedInstance._priceMinInit != default(int))
                {
                    typedInstance.PriceMinInit = typedInstance._priceMinInit;
                }
                if (!skipDefaults || typedInstance._priceMaxInit != default(int))
                {
                    typedInstance.PriceMaxInit = typedInstance._priceMaxInit;
                }
                // Float fields compare against 0f, so coordinates of exactly zero are treated as
                // unset when defaults are skipped.
                if (!skipDefaults || typedInstance._fromLat != default(float))
                {
                    typedInstance.FromLat = typedInstance._fromLat;
                }
                if (!skipDefaults || typedInstance._fromLng != default(float))
                {
                    typedInstance.FromLng = typedInstance._fromLng;
                }
                if (!skipDefaults || typedInstance._fromFormattedAddress != default(string))
                {
                    typedInstance.FromFormattedAddress = typedInstance._fromFormattedAddress;
                }
                if (!skipDefaults || typedInstance._fromAddressName != default(string))
                {
                    typedInstance.FromAddressName = typedInstance._fromAddressName;
                }
                if (!skipDefaults || typedInstance._toLat != default(float))
                {
                    typedInstance.ToLat = typedInstance._toLat;
                }
                if (!skipDefaults || typedInstance._toLng != default(float))
                {
                    typedInstance.ToLng = typedInstance._toLng;
                }
                if (!skipDefaults || typedInstance._toFormattedAddress != default(string))
                {
                    typedInstance.ToFormattedAddress = typedInstance._toFormattedAddress;
                }
                if (!skipDefaults || typedInstance._toAddressName != default(string))
                {
                    typedInstance.ToAddressName = typedInstance._toAddressName;
                }
                // The second to location is copied field by field, so a partly filled set (say
                // ToLat2 set, ToLng2 0f) writes only the non-default parts under skipDefaults.
                if (!skipDefaults || typedInstance._toLat2 != default(float))
                {
                    typedInstance.ToLat2 = typedInstance._toLat2;
                }
                if (!skipDefaults || typedInstance._toLng2 != default(float))
                {
                    typedInstance.ToLng2 = typedInstance._toLng2;
                }
                if (!skipDefaults || typedInstance._toFormattedAddress2 != default(string))
                {
                    typedInstance.ToFormattedAddress2 = typedInstance._toFormattedAddress2;
                }
                if (!skipDefaults || typedInstance._toAddressName2 != default(string))
                {
                    typedInstance.ToAddressName2 = typedInstance._toAddressName2;
                }
                // The closing string fields use the same null test: unset booking, vehicle and
                // driver values are not copied when skipDefaults is true.
                if (!skipDefaults || typedInstance._bookId != default(string))
                {
                    typedInstance.BookId = typedInstance._bookId;
                }
                if (!skipDefaults || typedInstance._vehiclePlate != default(string))
                {
                    typedInstance.VehiclePlate = typedInstance._vehiclePlate;
                }
                if (!skipDefaults || typedInstance._privateCode != default(string))
                {
                    typedInstance.PrivateCode = typedInstance._privateCode;
                }
                if (!skipDefaults || typedInstance._driverName != default(string))
                {
                    typedInstance.DriverName = typedInstance._driverName;
                }
                if (!skipDefaults || typedInstance._driverMobile != default(string))
                {
                    typedInstance.DriverMobile = typedInstance._driverMobile;
                }
            }
            /// <summary>
            /// Supplies the primary key that CopyToRealm never writes.
            /// </summary>
            [Preserve]
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                // Reads through the Id getter, so it yields the field before the object is managed
                // and the stored key afterwards. The int converts implicitly to RealmValue.
                value = ((ScheduleRealm)instance).Id;
                // Always reports success, even for Id 0, so two new instances both left at 0
                // present the same key.
                return true;
            }
            /// <summary>
            /// Parameterless constructor kept by Preserve.
            /// </summary>
            [Preserve]
            public ScheduleRealmHelper() { }
        }
    }
}
