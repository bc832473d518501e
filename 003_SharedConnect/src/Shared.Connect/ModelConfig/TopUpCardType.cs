/*
 * Top-up channels numbered implicitly from None (0) through MBBank (4).
 */
namespace Shared.Connect.ModelConfig
{
    public enum TopUpCardType
    {
        None,
        Web,
        MbQrCode,
        VNPay,
        MBBank
    }
}
