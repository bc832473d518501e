/*
 * Wraps an address model for map booking screens, copying its coordinates and text into bindable
 * properties and converting it to a map Position or a BaAddress. Both constructors fill Lat, Lng
 * and FormattedAddress from the source and derive a display Name when none is given.
 */
using Shared.Business.Models;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    /// <summary>
    /// Address View Model
    /// </summary>
    public class CfAddressVm : BindableBase
    {
        public AddressWithId Model { get; set; }

        /// <summary>
        /// Built anew on every read from the current Lat and Lng, so later changes to them show up
        /// here.
        /// </summary>
        public Position Position => new Position(Lat, Lng);

        public float Lat { get; set; }

        public float Lng { get; set; }

        public string FormattedAddress { get; set; }

        public string Name { get; set; }

        private bool _isSelected;
        /// <summary>
        /// Only this property raises change notification through SetProperty; the other properties
        /// change without notifying bound views.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// True when either coordinate is exactly zero, so Lat 0 with Lng 18.4 returns true.
        /// </summary>
        public bool IsOrigin() => Lat.Equals(0) || Lng.Equals(0);

        public string Icon { get; set; } = "\uF3C5";

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CfAddressVm()
        {
            Model = new AddressWithId();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CfAddressVm(Address address)
        {
            Model = new AddressWithId
            {
                Lat = address.Lat,
                Lng = address.Lng,
                Name = address.Name,
                FormattedAddress = address.FormattedAddress
            };

            Lat = address.Lat;
            Lng = address.Lng;
            FormattedAddress = address.FormattedAddress;
            // With no usable Name, the text before the first comma is used: "12 Main St, Cape
            // Town" gives "12 Main St", while a comma at index 0 or no comma keeps the whole
            // address.
            if (string.IsNullOrWhiteSpace(address.Name) && !string.IsNullOrWhiteSpace(address.FormattedAddress))
            {
                var idx = address.FormattedAddress.IndexOf(',');
                Name = idx > 0 ? address.FormattedAddress.Substring(0, idx) : address.FormattedAddress;
            }
            else
            {
                Name = address.Name;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CfAddressVm(AddressWithId address)
        {
            Model = address;
            Lat = address.Lat;
            Lng = address.Lng;
            FormattedAddress = address.FormattedAddress;
            if (string.IsNullOrWhiteSpace(address.Name) && !string.IsNullOrWhiteSpace(address.FormattedAddress))
            {
                var idx = address.FormattedAddress.IndexOf(',');
                Name = idx > 0 ? address.FormattedAddress.Substring(0, idx) : address.FormattedAddress;
            }
            else
            {
                Name = address.Name;
            }
        }

        /// <summary>
        /// Coordinates come from this view model, but FormattedAddress and Name come from Model, so
        /// a Name derived from the address in the constructor is not carried over.
        /// </summary>
        public BaAddress ToBaAddress() =>
            new BaAddress
            {
                Lat = Lat,
                Lng = Lng,
                FormattedAddress = Model.FormattedAddress,
                Name = Model.Name
            };
    }
}
