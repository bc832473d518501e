/*
 * Request payload for the AlertEmergency call. It carries who raised the alert, the booking, the
 * current position and the vehicle and driver details, plus an emergency type code. Each
 * PropertyIndex number fixes the field's slot in the SerializeByte format, so renumbering or
 * reordering fields changes what goes over the wire.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class AlertEmergencyRequest
    {
        [PropertyIndex(Index = 0)]
        public string UserPhone { get; set; }

        [PropertyIndex(Index = 1)]
        public string BookId { get; set; }

        /// <summary>
        /// Position is sent as single-precision floats, not doubles.
        /// </summary>
        [PropertyIndex(Index = 2)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 3)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 4)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 5)]
        public string DriverCode { get; set; }

        [PropertyIndex(Index = 6)]
        public string VehiclePrivateCode { get; set; }

        [PropertyIndex(Index = 7)]
        public string DisplayName { get; set; }

        [PropertyIndex(Index = 8)]
        public string DriverPhone { get; set; }

        [PropertyIndex(Index = 9)]
        public string VehicleName { get; set; }

        [PropertyIndex(Index = 10)]
        public string VehicleColor { get; set; }

        [PropertyIndex(Index = 11)]
        public string VehicleImage { get; set; }

        [PropertyIndex(Index = 12)]
        public string LinkViewCar { get; set; }

        /// <summary>
        /// Emergency kind as a plain integer; its values are not defined in this file.
        /// </summary>
        [PropertyIndex(Index = 13)]
        public int EmergencyType { get; set; }
    }
}
