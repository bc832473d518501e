/*
 * Order, order-group and payment-group codes, with many alias names that share values.
 */
namespace Shared.Connect.Controller.OrderTrip
{
    public enum OrderStatus
    {
        /// <summary>
        /// Aliases: New is 0; Accept, ReceiveOrder and three more equal System (2); BookedTaxi is 6
        /// and AcceptedDeliveryGoods is 7; six names equal Done (15); CustomerCancel equals
        /// CancelledWithFee (29), and TripedCanceled equals DriverCancel (28).
        /// </summary>
        None = 0,
        New = None,
        System = 2,
        SystemReceivedOrder = System,
        GoogleReceiveOrder = System,
        ReceiveOrder = System,
        Receive = 6,
        DriverReceived = 7,
        Accept = System,
        AcceptedDeliveryGoods = DriverReceived,
        BookedTaxi = Receive,
        Delivering = 11,
        DeliveringOnTheWay = 12,
        EndDeliveryGoods = Done,
        PaymentCollected = Done,
        Done = 15,
        Success = Done,
        Complete = Done,
        FINISHED = Done,
        SuccessAndEndOfTrip = 19,
        Processed = 20,
        ARoundTrip = Done,
        Returning = 22,
        Returned = 23,
        AgentReturned = 24,
        RecvReturned = 25,
        AcceptedReturnGoods = 26,
        CustomerCancel = CancelledWithFee,
        DriverCancel = 28,
        CancelledWithFee = 29,
        TripedCanceled = DriverCancel,
        SystemReceiveWhenMoveToOtherTrip = 31,
    }

    public enum OrderGroupStatus
    {
        /// <summary>
        /// New equals Unknown (0), and Processing and WaitingCoordinate equal System (2).
        /// </summary>
        Unknown = 0,
        New = Unknown,
        System = 2,
        Processing = System,
        WaitingCoordinate = System,
        Completed = 5,
    }

    public enum PaymentGroupTypeEnum
    {
        Normal = 0,
        Sender = 1,
        Cod = 2,
        CashMoney = 3,
    }
}
