/*
 * Card codes: payment status, paid method, member rank, OTP mode and transaction types, plus the
 * status-and-message contract of card responses.
 */
namespace Shared.Connect.Controller.Card
{
    public enum CardPaymentStatus
    {
        /// <summary>
        /// Success, Valid, CanUse and SUCCESS all equal 0.
        /// </summary>
        Success = 0,
        Valid = 0,
        CanUse = 0,
        SUCCESS = 0,
        NoBank = 1,
        Reject = 2,
        IsProcessing = 3,
        CardNotExist = 4,
        CardNotAssociateWithApp = 5,
        ErrorNotUpdate = 6,
        CardLock = 7,
        CardInvalidDate = 8,
        Created = 9,
    }

    public enum CardPaidMethod
    {
        Prepaid = 0,
        Postpaid = 1,
        Credit = 2,
        Save = 3,
    }

    public enum MemberRankEnum
    {
        /// <summary>
        /// No member is 0, so default(MemberRankEnum) has no name.
        /// </summary>
        Silver = 1,
        Gold = 2,
        Diamond = 3,
    }

    public enum OtpVerification
    {
        None = 0,
        NotVerification = 1,
        ByOtp = 2,
        /// <summary>
        /// Default equals None (0).
        /// </summary>
        Default = 0,
    }

    public enum TransactionTypeApp
    {
        /// <summary>
        /// Starts at 1; 0 has no name.
        /// </summary>
        PAYMENT = 1,
        ADD_TO_WALLET = 2,
        EXCHANGE_POINT = 3,
        GIFT_MONEY = 4,
        RECEIVE_GIFT_MONEY = 5,
        CANCLE = 6,
        TOP_UP_DISCOUNT = 7,
    }

    public interface ICardResponse
    {
        CardPaymentStatus Status { get; set; }

        string Message { get; set; }
    }
}
