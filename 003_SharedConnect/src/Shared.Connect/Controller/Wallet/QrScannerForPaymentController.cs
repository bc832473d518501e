/*
 * Binds the QR-scan payment request to its CardInfo-based response.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Wallet
{
    public class QrScannerForPaymentController : HttpJsonAction<QrScannerForPaymentRequest,
        QrScannerForPaymentResponse>
    {
    }
}
