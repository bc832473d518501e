/*
 * Reuses CardInfo unchanged as the reply to a QR scan.
 */
using Shared.Connect.Controller.Card;

namespace Shared.Connect.Controller.Wallet
{
    public class QrScannerForPaymentResponse: CardInfo
    {
    }
}
