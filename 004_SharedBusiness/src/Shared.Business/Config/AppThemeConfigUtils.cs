/*
 * Adds G7Taxi, G7TaxiV2 and G7TaxiV3 flags, each returning the TeldaVio flag of the same version.
 */
namespace Shared.Business.Config
{
    public static partial class AppThemeConfigUtils
    {
        public static bool IsG7Taxi => IsTeldaVio;

        public static bool IsG7TaxiV2 => IsTeldaVioV2;

        public static bool IsG7TaxiV3 => IsTeldaVioV3;
    }
}
