/*
 * Holds a stored snapshot of a booked trip. It records the pickup and up to two drop-off
 * addresses, the vehicle and driver, the company and promotion, the route, the booking state and
 * trip step, and billing codes.
 */
using System;
using Shared.Business.Models;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Tcp.Reader;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class BookedHistory : IRealmEntity
    {
        private BaAddress _srcAddress;

        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// The getter creates an empty BaAddress whenever the field is null. Reads therefore never
        /// return null, even right after null is assigned, because the next read replaces it.
        /// </summary>
        public BaAddress SrcAddress
        {
            get => _srcAddress ?? (_srcAddress = new BaAddress());
            set => _srcAddress = value;
        }

        /// <summary>
        /// DstAddress and DstAddress2 start as empty BaAddress objects. Unlike SrcAddress, they
        /// return null if null is assigned.
        /// </summary>
        public BaAddress DstAddress { get; set; } = new BaAddress();

        public BaAddress DstAddress2 { get; set; } = new BaAddress();

        public VehicleType VehicleType { get; set; }

        public int CountCar { get; set; }

        public DateTimeOffset CaughtTime { get; set; }

        public string Comment { get; set; }

        public PromotionStore PromotionStore { get; set; }

        public bool IsVehicleReturn { get; set; }

        public string BookCode { get; set; }

        public string OldBookId { get; set; }

        public BookedStep State { get; set; }

        public TripStep TripStep { get; set; }

        public bool IsSchedule { get; set; }

        public bool IsShareBooking { get; set; }

        public bool IsReceiveCall { get; set; }

        public VehicleInfo VehicleInfo { get; set; }

        public DriverInfo DriverInfo { get; set; }

        /// <summary>
        /// UpdatedDate is a separate, non-nullable value from the nullable UpdateDate above. This
        /// class does not keep the two in step.
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }

        public string Estimates { get; set; }

        public DoneInfo DoneInfo { get; set; }

        public bool IsCatcherCar { get; set; }

        /// <summary>
        /// Company starts as an empty Company, so its name and icon helpers can be called without a
        /// null check until null is assigned.
        /// </summary>
        public Company Company { get; set; } = new Company();

        public Route Route { get; set; }

        public TransportTripType TransportTripType { get; set; }

        public OrderTrip OrderTrip { get; set; }

        public string BillCode { get; set; }

        public int BookStatus { get; set; }

        public long PassengerShareDelayTimer { get; set; }
    }
}
