/*
 * Enumerates web view URL kinds; None, value 0, is the default.
 */
namespace Shared.Business.WebViewConfig
{
   public enum UrlCommonWebType
    {
        None,
        WalletRecharge
    }

}
