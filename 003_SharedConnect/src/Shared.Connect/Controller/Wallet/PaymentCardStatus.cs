/*
 * Outcomes of paying for a booking by card, with None as the default value.
 */
namespace Shared.Connect.Controller.Wallet
{
    public enum PaidByCardStatus
    {
        None,
        Success,
        BookNotExists,
        CardNotExists,
        NotEnoughMoney,
    }
}
