/*
 * Holds one settings key, PAYMENT_METHOD, for ConfigParam lookups.
 */
namespace Shared.Business.Config
{
    public sealed class ConfigParamOfDriver
    {
        public const string PaymentMethod = "PAYMENT_METHOD";
    }
}
