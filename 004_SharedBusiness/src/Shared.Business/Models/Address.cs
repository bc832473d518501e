/*
 * Address holds coordinates and names. BaAddress adds custom, kind and place fields, plus checks
 * that treat the origin coordinate as missing, and converts to the Connect AddressIndex and
 * AddressInfo types. Both copy constructors accept null and then leave a blank instance.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.Model;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models
{
    public class Address
    {
        public float Lat { get; set; }
        public float Lng { get; set; }
        public string Name { get; set; }
        public string FormattedAddress { get; set; }

        /// <summary>
        /// Built anew on each read, widening the float Lat and Lng into the map's Position.
        /// </summary>
        public Position Position => new Position(Lat, Lng);

        public bool IsOrigin() => Shared.Core.Utilities.Utils.IsOrigin(Lat, Lng);
    }

    public class BaAddress : Address, ICloneable
    {
        public BaAddress()
        {
        }

        public BaAddress(Address address)
        {
            // A null source yields an empty BaAddress. The BaAddress-only fields are copied only
            // when the source is a BaAddress, and AutoCompleteAddress, PlaceAddress, Polyline and
            // LastTime are not copied.
            if (address == null) return;
            Lat = address.Lat;
            Lng = address.Lng;
            Name = address.Name;
            FormattedAddress = address.FormattedAddress;
            if (address is BaAddress ba)
            {
                CustomName = ba.CustomName;
                KindName = ba.KindName;
                PlaceId = ba.PlaceId;
            }
        }

        public BaAddress(AddressHistory history)
        {
            if (history == null) return;
            Lat = history.AddressLatitude;
            Lng = history.AddressLongitude;
            Name = history.AddressName;
            FormattedAddress = history.FormatAddress;
            // History supplies no KindName or PlaceId, so those stay null.
            CustomName = history.CustomName;
        }

        public string CustomName { get; set; }
        public string KindName { get; set; }
        public string PlaceId { get; set; }
        public string AutoCompleteAddress { get; set; }
        public string PlaceAddress { get; set; }
        public Polyline Polyline { get; set; }
        /// <summary>
        /// Holds the creation time; neither constructor copies it from the source.
        /// </summary>
        public DateTimeOffset LastTime { get; set; } = DateTimeOffset.Now;

        /// <summary>
        /// Empty means origin coordinates and both texts blank; at the origin with Name "Home", the
        /// address is neither empty nor available.
        /// </summary>
        public bool IsEmpty() => IsOrigin() && string.IsNullOrWhiteSpace(FormattedAddress) && string.IsNullOrWhiteSpace(Name);

        public bool IsAvailableLocation() => !IsOrigin();

        public bool IsAvailableAddress() => IsAvailableLocation() && !string.IsNullOrWhiteSpace(FormattedAddress);

        public bool IsAvailable() => IsAvailableLocation() && (!string.IsNullOrWhiteSpace(FormattedAddress) || !string.IsNullOrWhiteSpace(Name));

        public string GetOriginalName() => string.IsNullOrWhiteSpace(Name) ? FormattedAddress : Name;

        /// <summary>
        /// Falls back from CustomName to Name to FormattedAddress; for example, a blank CustomName
        /// and Name give FormattedAddress.
        /// </summary>
        public string GetCustomName() => string.IsNullOrWhiteSpace(CustomName) ? GetOriginalName() : CustomName;

        // A search row's two lines: the place's name and its address.
        public string PrimaryText => GetOriginalName();

        public string SecondaryText => FormattedAddress;

        public string GetDisplayAddress(string defaultValue = "") => Utilities.UiUtils.GetDisplayAddress(this, defaultValue);

        public AddressIndex ToAddressIndex() => new AddressIndex { Lat = Lat, Lng = Lng, FormattedAddress = FormattedAddress, Name = Name };

        public AddressInfo ToAddressInfo() => new AddressInfo { Lat = Lat, Lng = Lng, FormattedAddress = FormattedAddress, Name = Name };

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same Polyline object.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
