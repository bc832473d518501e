namespace Shared.Connect.Controller.OrderTrip
{
    public enum OrderStatus
    {
        None = 0,
        New = 1,
        System = 2,
        SystemReceivedOrder = 3,
        GoogleReceiveOrder = 4,
        ReceiveOrder = 5,
        Receive = 6,
        DriverReceived = 7,
        Accept = 8,
        AcceptedDeliveryGoods = 9,
        BookedTaxi = 10,
        Delivering = 11,
        DeliveringOnTheWay = 12,
        EndDeliveryGoods = 13,
        PaymentCollected = 14,
        Done = 15,
        Success = 16,
        Complete = 17,
        FINISHED = 18,
        SuccessAndEndOfTrip = 19,
        Processed = 20,
        ARoundTrip = 21,
        Returning = 22,
        Returned = 23,
        AgentReturned = 24,
        RecvReturned = 25,
        AcceptedReturnGoods = 26,
        CustomerCancel = 27,
        DriverCancel = 28,
        CancelledWithFee = 29,
        TripedCanceled = 30,
        SystemReceiveWhenMoveToOtherTrip = 31,
    }

    public enum OrderGroupStatus
    {
        Unknown = 0,
        New = 1,
        System = 2,
        Processing = 3,
        WaitingCoordinate = 4,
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
